using UnityEngine;

namespace Gameplay
{
    /// <summary>
    /// Base of the animated backgrounds.
    /// </summary>
    public class BackgroundController : MonoBehaviour
    {
    }
}
