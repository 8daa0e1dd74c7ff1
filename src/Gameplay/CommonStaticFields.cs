/*
 * Makes a new WaitForSeconds for coroutine yields on every call.
 */
using UnityEngine;

namespace Gameplay
{
    public static class CommonStaticFields
    {
        public static WaitForSeconds WaitForSeconds(float seconds)
        {
            return new WaitForSeconds(seconds);
        }
    }
}
