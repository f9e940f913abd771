// Stand-in for the Facebook SDK's Facebook.Unity: named by a using line, nothing in it is called.
namespace Facebook.Unity
{
}
