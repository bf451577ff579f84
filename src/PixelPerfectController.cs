using UnityEngine;

public class PixelPerfectController : MonoBehaviour {

		public static float PixelsPerUnit = 100;
	
		void Update () {
				// One world unit spans PixelsPerUnit pixels. For example, a 1280 px tall full viewport
				// gives an orthographicSize of 6.4.
				this.camera.orthographicSize = Screen.height * gameObject.camera.rect.height / PixelsPerUnit / 2;	
		}
}
