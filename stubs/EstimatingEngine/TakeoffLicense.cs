// Stand-in for the licence service that grants the takeoff licence. As a licence-server
// stand-in it always refuses.
namespace EstimatingEngine
{
    public static class TakeoffLicense
    {
        /// <summary>Always false: no takeoff licence is granted.</summary>
        public static bool Validate()
        {
            return false;
        }

        /// <summary>Returns a held licence; none is ever held.</summary>
        public static void Release()
        {
        }
    }
}
