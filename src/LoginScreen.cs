/*
 * An empty dash screen type listed under the hidden category.
 */
namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class LoginScreen : RadiantDashScreen
{
}
