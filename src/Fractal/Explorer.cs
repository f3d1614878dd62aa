/*
 * Drives a fractal shader material from keyboard and UI input. Each fixed step, HandleInputs
 * changes the target position, scale, angle, iteration count and colour from keys and sliders,
 * then UpdateShaderScale eases smoothed copies toward those targets and writes them into the
 * material. HandleInputs runs first so the easing uses this step's targets. Update separately
 * shows or hides the help text, sliders and Julia toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Explorer : MonoBehaviour {
    public Material mat;
    public Slider redSlider, greenSlider, blueSlider;
    public Toggle juliaToggle;
    public Text helpText;
    public Vector2 pos;
    public float scale, angle, maxIter;

    Vector2 smoothPos;
    float smoothScale, smoothAngle;
    Vector4 mousePos, colorFactors;
    int julia;
    bool slidersActive;

    public Explorer()
    {
        scale = 4.0f;
        maxIter = 200.0f;
        slidersActive = true;
    }

    private float map(float value, float inMin, float inMax, float outMin, float outMax)
    {
        // Linear remap: for example, value 960 in [0, 1920] maps to 0 in [-1, 1].
        return (value - inMin) * (outMax - outMin) / (inMax - inMin) + outMin;
    }

    void UpdateShaderScale()
    {
        // The cursor is sampled only while Left Shift is held, so mousePos keeps its last value
        // otherwise.
        if (Input.GetKey(KeyCode.LeftShift))
        {
            mousePos.x = map(Input.mousePosition.x, 0.0f, Screen.width, -1.0f, 1.0f);
            mousePos.y = map(Input.mousePosition.y, 0.0f, Screen.height, -1.0f, 1.0f);
            mousePos.z = 0.0f;
        }

        // Each step closes 5% (position) or 3% (scale, angle) of the remaining gap. smoothScale
        // starts at 0, so the view eases out toward scale 4 at startup.
        smoothPos = Vector2.Lerp(smoothPos, pos, 0.05f);
        smoothScale = Mathf.Lerp(smoothScale, scale, 0.03f);
        smoothAngle = Mathf.Lerp(smoothAngle, angle, 0.03f);

        float aspectRatio = (float)Screen.width / Screen.height;
        float maxX = smoothScale;
        float maxY = smoothScale;

        // The larger screen side spans smoothScale. At 1920x1080 the aspect ratio is about 1.78,
        // so with scale 4, maxX is 4 and maxY is about 2.25.
        if (aspectRatio > 1.0f)
        {
            maxY /= aspectRatio;
        }
        else
        {
            maxX *= aspectRatio;
        }

        // _MousePos is sent only in Julia mode, so the material keeps its previous value while the
        // mode is off.
        if(juliaToggle.isOn == true)
        {
            julia = 1;
            mat.SetVector("_MousePos", mousePos);
        }
        else
        {
            julia = 0;
        }


        mat.SetVector("_Area", new Vector4(smoothPos.x, smoothPos.y, maxX, maxY));
        mat.SetFloat("_maxIter", maxIter);
        mat.SetFloat("_Angle", smoothAngle);
        mat.SetVector("_ColorFactors", colorFactors);
        mat.SetInt("_Julia", julia);
    }

    void HandleInputs()
    {
        colorFactors = new Vector4(redSlider.value, greenSlider.value, blueSlider.value, 1.0f);
        if (Input.GetKey(KeyCode.O))
        {
            // Zoom is multiplicative, changing scale by 1% per step within fixed bounds.
            scale *= 0.99f;
            if(scale < 3.736664e-05f)
            {
                scale = 3.736664e-05f;
            }
        }
        if (Input.GetKey(KeyCode.P))
        {
            scale *= 1.01f;
            if(scale > 5.751248f)
            {
                scale = 5.751248f;
            }
        }
        if (Input.GetKey(KeyCode.Q))
        {
            angle -= 0.01f;
        }
        if (Input.GetKey(KeyCode.E))
        {
            angle += 0.01f;
        }

        // The step is proportional to scale, so panning keeps the same on-screen speed at any
        // zoom. Rotating it by angle makes A/D follow the view's horizontal axis.
        Vector2 moveVec = new Vector2(0.01f * scale, 0.0f);

        float sinOfAngle = Mathf.Sin(angle);
        float cosOfAngle = Mathf.Cos(angle);

        moveVec = new Vector2(moveVec.x * cosOfAngle, moveVec.x * sinOfAngle);

        if (Input.GetKey(KeyCode.A))
        {
            pos -= moveVec;
        }
        if (Input.GetKey(KeyCode.D))
        {
            pos += moveVec;
        }

        // A 90° counterclockwise turn gives the view's vertical axis for W/S.
        moveVec = new Vector2(-moveVec.y, moveVec.x);

        if (Input.GetKey(KeyCode.W))
        {
            pos += moveVec;
        }
        if (Input.GetKey(KeyCode.S))
        {
            pos -= moveVec;
        }

        if (Input.GetKey(KeyCode.L))
        {
            maxIter *= 0.99f;
        }
        if (Input.GetKey(KeyCode.K))
        {
            maxIter *= 1.01f;
            if(maxIter > 2500.0f)
            {
                maxIter = 2500.0f;
            }
        }
        // Only the targets reset, so the smoothed values ease back instead of jumping.
        if(Input.GetKey(KeyCode.R))
        {
            angle = 0.0f;
            scale = 4.0f;
            pos.x = 0.0f;
            pos.y = 0.0f;
            maxIter = 200.0f;
        }
    }
    void FixedUpdate()
    {
        HandleInputs();
        UpdateShaderScale();
    }
    void Update()
    {
        // GetKeyDown is read here in Update, not in FixedUpdate, so each press toggles exactly
        // once.
        if (Input.GetKeyDown(KeyCode.J))
        {
            slidersActive = !slidersActive;
            if (slidersActive)
            {
                helpText.gameObject.SetActive(true);
                redSlider.gameObject.SetActive(true);
                greenSlider.gameObject.SetActive(true);
                blueSlider.gameObject.SetActive(true);
                juliaToggle.gameObject.SetActive(true);
            }
            else
            {
                juliaToggle.gameObject.SetActive(false);
                helpText.gameObject.SetActive(false);
                redSlider.gameObject.SetActive(false);
                greenSlider.gameObject.SetActive(false);
                blueSlider.gameObject.SetActive(false);
            }
        }
    }
}
