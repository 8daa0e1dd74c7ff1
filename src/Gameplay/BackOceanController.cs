/*
 * Background that flashes lightning at random times. A coroutine started in Start loops forever:
 * it waits a random delay, moves the lightning to a random local x and activates it.
 */
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Gameplay
{
    public class BackOceanController : BackgroundController
    {
        [Header("Back Ocean")]
        [SerializeField] private Transform lightning;
        /// <summary>
        /// Seconds between flashes, drawn between x and y; the defaults give 0.5 to 5 seconds.
        /// </summary>
        [SerializeField] private Vector2 delayLightning = new Vector2(0.5f, 5f);
        /// <summary>
        /// Local x range for each flash; left at zero, every flash appears at x 0.
        /// </summary>
        [SerializeField]  private Vector2 randomLocalX = Vector2.zero;

        private void Start()
        {
            StartCoroutine(DoLightingCoroutine());
        }

        IEnumerator DoLightingCoroutine()
        {
            while (true)
            {
                yield return CommonStaticFields.WaitForSeconds(Random.Range(delayLightning.x, delayLightning.y));
                lightning.localPosition =
                    new Vector3(Random.Range(randomLocalX.x, randomLocalX.y), lightning.localPosition.y, 0);
                lightning.gameObject.SetActive(true);
            }
        }
        
    }
}
