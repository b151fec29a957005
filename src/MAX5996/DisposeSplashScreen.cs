/*
 * Declares a delegate type that takes no arguments and returns nothing.
 */
namespace MAX5996
{
    public delegate void DisposeSplashScreen();
}
