/*
 * Shows a live device camera feed in a RawImage and keeps its aspect ratio, mirroring and rotation
 * in step each frame. Start picks a back-facing camera, FlipCamera swaps between front and back,
 * and Update only runs while camAvailable is true. Capture shows a transition overlay for half a
 * second. OpenGallery hands control to the gallery panel through the shared "OpenedApp" key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Camera : MonoBehaviour
{
    public GameObject Transition;
    public bool isCapturing;
    public bool camAvailable;

    private WebCamTexture camera;
    private Texture defaultBackground;

    public RawImage background;
    public AspectRatioFitter fit;

    public GameObject Gallery;

    // Start is called before the first frame update
    void Start()
    {
        defaultBackground = background.texture;

        WebCamDevice[] devices = WebCamTexture.devices;

        if (devices.Length == 0)
        {
            print("No Camera Detected");
            camAvailable = false;
            return;
        }

        // The loop does not stop at the first match, so with several back cameras the last one
        // listed is used.
        for (int i = 0; i < devices.Length; i++)
        {
            if (!devices[i].isFrontFacing)
            {
                camera = new WebCamTexture(devices[i].name, Screen.width, Screen.height);
            }
        }

        // When every device is front-facing, camAvailable stays false and Update does nothing.
        if (camera == null)
        {
            print("Unable to find back camera");
            return;
        }

        camera.Play();
        background.texture = camera;
        camAvailable = true;
    }

    /// <summary>
    /// True selects a front camera, false a back one. The previous WebCamTexture is stopped; if no
    /// device matches, it is played again.
    /// </summary>
    public void FlipCamera(bool front)
    {
        WebCamDevice[] devices = WebCamTexture.devices;
        if (camera != null) camera.Stop();

        if (front)
        {
            for (int i = 0; i < devices.Length; i++)
            {
                if (devices[i].isFrontFacing)
                {
                    camera = new WebCamTexture(devices[i].name, Screen.width, Screen.height);
                }
            }
        }
        else
        {
            for (int i = 0; i < devices.Length; i++)
            {
                if (!devices[i].isFrontFacing)
                {
                    camera = new WebCamTexture(devices[i].name, Screen.width, Screen.height);
                }
            }
        }

        if (camera == null) return;
        camera.Play();
        background.texture = camera;
    }

    // Update is called once per frame
    void Update()
    {
        if (!camAvailable)
        {
            return;
        }
        // For example, a 1280x720 feed gives about 1.78, which the fitter uses to size the image.
        float ratio = (float)camera.width / camera.height;
        fit.aspectRatio = ratio;

        float scaleY = camera.videoVerticallyMirrored ? -1f : 1f;
        background.rectTransform.localScale = new Vector3(1f, scaleY, 1f);

        // Negating videoRotationAngle turns the image back upright; a feed reported at 90 degrees
        // gets a -90 degree Z rotation.
        int orient = -camera.videoRotationAngle;
        background.rectTransform.localEulerAngles = new Vector3(0, 0, orient);
    }

    public void Capture()
    {
        // The flag blocks a second capture until the coroutine clears it after 0.5 seconds.
        if (isCapturing) return;
        Transition.SetActive(true);
        StartCoroutine(Capturing());
        isCapturing = true;
    }

    private IEnumerator Capturing()
    {
        yield return new WaitForSeconds(0.5f);

        Transition.SetActive(false);
        isCapturing = false;
    }

    public void OpenGallery()
    {
        // Storing 4 makes a later ApplicationController.Home deactivate apps[4] instead of the
        // camera's own entry.
        PlayerPrefs.SetInt("OpenedApp", 4);
        Gallery.SetActive(true);
        gameObject.SetActive(false);
    }
}
