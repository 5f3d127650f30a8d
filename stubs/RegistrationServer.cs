// Stand-in for the course vendor's registration server, which cannot be reached here.
// It always refuses: every copy runs as an unregistered trial.
namespace TrainingInv2013
{
    internal static class RegistrationServer
    {
        public static bool IsRegistered(string TheCourse)
        {
            return false;
        }
    }
}
