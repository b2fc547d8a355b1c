// Stand-in for the maker's framework (bririlin): the value store a touch area writes to (the top form).
namespace bririlin.unity.surface
{
    public interface TouchValueAccessor
    {
        int GetTouchValue(int type, int index);
        void SetTouchValue(int type, int value);
    }
}
