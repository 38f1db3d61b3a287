/*
 * Two global static switches, both false until assigned.
 */
namespace Activation
{
    internal class RuntimeFlags
    {
        public static bool Enabled;
        public static bool Verbose;
    }
}
