/*
 * Static wrappers forwarding Delete and ShowAll straight to MPP.MPP.
 */
namespace CbScale
{
    public class Mpp
    {
        public static void Delete()
        {
            MPP.MPP.Delete();
        }

        public static void ShowAll()
        {
            MPP.MPP.ShowAll();
        }
    }
}
