// Stand-in for Unity's UnityEngine.SocialPlatforms: named by using lines, nothing in it is called.
namespace UnityEngine.SocialPlatforms
{
}
