/*
 * Two integer constants for the form namespace: HCENTER = 2 and RIGHT = 4.
 */
namespace form
{
    public class FONT
    {
        public const int HCENTER = 2;
        public const int RIGHT = 4;
    }
}
