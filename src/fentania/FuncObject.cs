/*
 * Holds a position (x, y), an icol value and a size; the parameterless constructor places it at
 * the origin with icol 0 and size 1.
 */
namespace fentania
{
    public class FuncObject
    {
        public int x;
        public int y;
        public int icol;
        public int size;

        public FuncObject()
        {
            x = 0;
            y = 0;
            icol = 0;
            size = 1;
        }
        public FuncObject( int i, int j, int c, int s )
        {
            x = i;
            y = j;
            icol = c;
            size = s;
        }

    }
}
