// Stand-in for java.io.InputStream: Read() gives the next byte 0-255, or -1 at the end.
namespace java.io
{
    public abstract class InputStream
    {
        public abstract int Read();

        public virtual long Skip(long n)
        {
            long k = 0;
            while (k < n && Read() != -1)
            {
                k++;
            }
            return k;
        }

        public virtual void Close()
        {
        }
    }
}
