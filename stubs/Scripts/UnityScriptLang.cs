// Stand-in for the UnityScript runtime (outside code): the scripts only import its namespace.
namespace UnityScript.Lang
{
}
