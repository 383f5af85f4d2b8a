/*
 * Declares an empty class with no members or behavior.
 */
namespace VSensorLaserSDK_CLR
{
    public class Class1
    {
    }
}
