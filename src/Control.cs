/*
 * Scales the on-screen joystick and fire textures from a 1024x600 layout in Awake and hides
 * controls according to the stored ControlType preference. The nested Joy class gives other code
 * joystick positions, the target flag and touch hit tests. Joy reads everything through the static
 * _this, so it needs a Control instance to exist first.
 */
using UnityEngine;

public class Control : MonoBehaviour
{
    /// <summary>
    /// The constructor stores the latest instance here, and every Joy member reads through it.
    /// </summary>
    public static Control _this;
    public Joystick joys;
    public GUITexture JoystickFon;

    public Joystick joysTower;
    public GUITexture JoystickFonTower;
    public GUITexture Fire;
    bool IsTargetPresent = true;

    public Control()
    {
        _this = this;
    }
    // Use this for initialization
    void Awake()
    {
        // Width, height and y scale by screen height and x scales by width, so sizes keep their
        // aspect. For example, on a 2048x1200 screen both factors are 2 and an inset x of 10
        // becomes 20.
        float mx = ((float)Screen.height / 600);
        float mx2 = ((float)Screen.width / 1024);

        JoystickFon.pixelInset = new Rect(JoystickFon.pixelInset.x * mx2, JoystickFon.pixelInset.y * mx, JoystickFon.pixelInset.width * mx, JoystickFon.pixelInset.height * mx);
        joys.gameObject.guiTexture.pixelInset = new Rect(joys.gameObject.guiTexture.pixelInset.x * mx2, joys.gameObject.guiTexture.pixelInset.y * mx, joys.gameObject.guiTexture.pixelInset.width * mx, joys.gameObject.guiTexture.pixelInset.height * mx);
        JoystickFonTower.pixelInset = new Rect(JoystickFonTower.pixelInset.x * mx2, JoystickFonTower.pixelInset.y * mx, JoystickFonTower.pixelInset.width * mx, JoystickFonTower.pixelInset.height * mx);
        joysTower.gameObject.guiTexture.pixelInset = new Rect(joysTower.gameObject.guiTexture.pixelInset.x * mx2, joysTower.gameObject.guiTexture.pixelInset.y * mx, joysTower.gameObject.guiTexture.pixelInset.width * mx, joysTower.gameObject.guiTexture.pixelInset.height * mx);

        // Controls are hidden by type: type 1 hides the movement joystick, and only type 2 keeps
        // the tower joystick and fire button.
        controlType = PlayerPrefs.GetInt("ControlType");
        if (controlType == 1)
        {
            joys.gameObject.active = false;
            JoystickFon.gameObject.active = false;
        }
        
        if (controlType != 2)
        {
            joysTower.gameObject.active = false;
            JoystickFonTower.gameObject.active = false;
            Fire.gameObject.active = false;
        }
        else
        {
            // The fire button sits 80 pixels from the right edge at a fixed 64x64 size, without
            // scaling.
            Fire.pixelInset = new Rect(Screen.width - 80, 210,64,64);
        }

        
    }
    /// <summary>
    /// The value 1 here is replaced in Awake by the stored preference.
    /// </summary>
    int controlType = 1;

    public class Joy
    {
        public bool TargetStatus {
            get { return Control._this.IsTargetPresent; }
            set { Control._this.IsTargetPresent = value; }
        }

        public Vector2 GetJoyPos()
        {

            return Control._this.joys.position;
        }
        public Vector2 GetTowerPos()
        {
            return Control._this.joysTower.position;
        }

        public bool GetHit(Vector2 TouchPos)
        {
            
            bool hit = false;
            // The hit area is a strip at the top left, 285/1024 of the width and 70/600 of the
            // height, with y measured from the bottom. The integer division gives 570 for a width
            // of 2048.
            if (TouchPos.x < (285 * Screen.width / 1024) && TouchPos.y > Screen.height - (70 * Screen.height / 600))
            {
                hit = true;
            }

            // Only control type 0 also counts a touch on the joystick background.
            if (Control._this.controlType == 0)
                return (Control._this.JoystickFon.HitTest(TouchPos) || hit );

            return hit;
        }

        public bool GetFireHit(Vector2 TouchPos)
        {
            return Control._this.Fire.HitTest(TouchPos);
        }
        public int GetControlType()
        {
            return Control._this.controlType;
        }
    }

}
