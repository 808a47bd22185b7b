// Stand-in for UnityScript's runtime (UnityScript.Lang): the array type that UnityScript code declares.
using System.Collections;

namespace UnityScript.Lang
{
    public class Array : ArrayList
    {
    }
}
