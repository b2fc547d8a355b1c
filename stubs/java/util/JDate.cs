// Stand-in for java.util.Date: a point in time in milliseconds since 1970 (UTC).
namespace java.util
{
    public class JDate
    {
        private readonly long time_;

        public JDate(long time)
        {
            time_ = time;
        }

        public long GetTime()
        {
            return time_;
        }
    }
}
