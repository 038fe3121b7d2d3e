/*
 * Displays a frames-per-second counter. Update counts frames, and each time its one-second
 * countdown runs out it stores the count as fps and restarts. OnGUI draws that value in the
 * top-left corner.
 */
using UnityEngine;

public class ExplosionsFPS : MonoBehaviour
{
    private float timeleft, fps;
    private int frames;
    private readonly GUIStyle guiStyleHeader = new GUIStyle();

    private void Awake()
    {
        guiStyleHeader.fontSize = 14;
        guiStyleHeader.normal.textColor = new Color(1f, 1f, 1f);
    }

    private void OnGUI()
    {
        GUI.Label(new Rect(0, 0, 30, 30), "FPS: " + (int)fps, guiStyleHeader);
    }

    private void Update()
    {
        timeleft -= Time.deltaTime;
        frames++;
        // timeleft starts at zero, so the first frame stores 1 and starts the first full
        // one-second window; after that, fps holds the frame count of the last whole second.
        if (timeleft <= 0.0)
        {
            fps = frames;
            timeleft = 1.0f;
            frames = 0;
        }
    }
}
