/*
 * Shows a full-screen GUITexture for flashLength seconds whenever FlashImage is called, and plays
 * a random hurt clip. Start creates the texture object hidden. GameControl flashes red on escapes,
 * and PlayerBehaviour flashes white on kills.
 */
using UnityEngine;

public class ImageFlasher : MonoBehaviour {

    public Texture2D image;
    public float flashLength;
    private Rect imageScreenCoords;
    public AudioClip[] hurtClips;
    private GUITexture imageObject;
	void Start () {
	    imageScreenCoords = new Rect(0, 0,  Screen.width, Screen.height);
        ImageObject();
        imageObject.enabled = false;
	}

    public GUITexture ImageObject()
    {
        if (imageObject == null)
        {
            GameObject guiObject = new GameObject("Image Object");
            // Zero scale makes the GUITexture's size come from pixelInset alone, here the full
            // screen.
            guiObject.transform.localScale = new Vector3(0, 0, 1);
            imageObject = guiObject.AddComponent<GUITexture>();
            imageObject.texture = image;
            imageObject.pixelInset = imageScreenCoords;
        }
        return imageObject;
    }

    public void FlashImage(Texture otherImage)
    {
        audio.PlayOneShot(hurtClips[Random.Range(0, hurtClips.Length)]);
        // A null texture falls back to the default image.
        if (!otherImage)
        {
            imageObject.texture = image;
        }
        else
        {
            imageObject.texture = otherImage;
        }
        
        imageObject.enabled = true;
        // Invoke counts scaled time, so the hide is delayed while Time.timeScale is low.
        Invoke("HideImage", flashLength);

    }

    void HideImage()
    {
        imageObject.enabled= false;
    }
}
