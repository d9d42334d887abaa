/*
 * Declares an empty public class whose constructor does nothing.
 */
namespace DentedPixel
{
    public class LeanDummy
    {
        public LeanDummy()
        {
        }
    }
}
