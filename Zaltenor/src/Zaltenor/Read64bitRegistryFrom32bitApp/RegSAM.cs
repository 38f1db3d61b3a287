/*
 * Registry access flags; WOW64_Res equals 512 | 256, and Read and Execute share 131097, so
 * converting that value back to a name may give either.
 */
namespace Zaltenor.Read64bitRegistryFrom32bitApp
{
    public enum RegSAM
    {
        QueryValue = 1,
        SetValue = 2,
        CreateSubKey = 4,
        EnumerateSubKeys = 8,
        Notify = 16,
        CreateLink = 32,
        WOW64_32Key = 512,
        WOW64_64Key = 256,
        WOW64_Res = 768,
        Read = 131097,
        Write = 131078,
        Execute = 131097,
        AllAccess = 983103
    }
}
