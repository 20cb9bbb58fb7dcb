/*
 * Adds two integers; the constructor does nothing.
 */
namespace TORBERO.Mobile.Shared;

public class MyClass
{
    public MyClass()
    {
        
    }

    public int Add(int first, int second)
    {
        return first + second;
    }
}
