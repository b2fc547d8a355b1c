// Stand-in for java.util.Calendar: the local-time fields the game reads (Java's field numbers, month from 0).
using System;

namespace java.util
{
    public class JCalendar
    {
        public const int YEAR = 1;
        public const int MONTH = 2;
        public const int DAY_OF_MONTH = 5;
        public const int HOUR_OF_DAY = 11;
        public const int MINUTE = 12;
        public const int SECOND = 13;
        public const int MILLISECOND = 14;

        private DateTime time_ = DateTime.Now;

        public static JCalendar GetInstance()
        {
            return new JCalendar();
        }

        public void SetTime(JDate date)
        {
            time_ = DateTimeOffset.FromUnixTimeMilliseconds(date.GetTime()).LocalDateTime;
        }

        public int Get(int field)
        {
            switch (field)
            {
                case YEAR: return time_.Year;
                case MONTH: return time_.Month - 1;
                case DAY_OF_MONTH: return time_.Day;
                case HOUR_OF_DAY: return time_.Hour;
                case MINUTE: return time_.Minute;
                case SECOND: return time_.Second;
                case MILLISECOND: return time_.Millisecond;
            }
            // Any other field Java's Calendar supports, such as day of week, throws here, while
            // Java returns its value.
            throw new ArgumentOutOfRangeException("field", field, "unsupported calendar field");
        }
    }
}
