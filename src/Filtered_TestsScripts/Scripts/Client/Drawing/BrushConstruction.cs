/*
 * Builds a soft round brush texture. RenderBrush maps each pixel to a point in a square running
 * from -1 to 1 on both axes, takes an alpha from the falloff function chosen by fallOff, scales it
 * by alphaMultiplier, and keeps the RGB of brushColour. The falloff functions read the radii,
 * powerX and the curves at render time. Start renders once and puts the texture on the renderer's
 * shared material, so later property changes only show after RenderBrush runs again.
 */
using UnityEngine;

public class BrushConstructor : MonoBehaviour
{
    /// <summary>
    /// Radii use the same -1 to 1 units as the sampled points, so 1 reaches the middle of each
    /// edge; alpha is full inside the inner radius and zero past the outer one.
    /// </summary>
    [SerializeField]
    private float innerRadiusNormalised = 0.25f;

    [SerializeField]
    private float outerRadiusNormalised = 0.99f;

    [SerializeField]
    private float alphaMultiplier = 1.0f;

    [SerializeField]
    private bool mipmap = false;

    [SerializeField]
    private bool linearFilter = false;

    [SerializeField]
    Color brushColour = Color.green;

    [SerializeField]
    private int width = 128;

    [SerializeField]
    private int height = 128;

    [SerializeField]
    private int powerX = 8;

    [SerializeField]
    private AnimationCurve curve;

    [SerializeField]
    private AnimationCurve softSprayCurve;

    /// <summary>
    /// Not serialized, so it is INVERSE_SQUARE, the first enum value, until Falloff is set; it has
    /// no getter.
    /// </summary>
    private eFallOff fallOff;

    public float InnerRadiusNormalised
    {
        set { this.innerRadiusNormalised = value; }
        get { return this.innerRadiusNormalised; }
    }

    public float OuterRadiusNormalised
    {
        set { this.outerRadiusNormalised = value; }
        get { return this.outerRadiusNormalised; }
    }

    public float AlphaMultiplier
    {
        set { this.alphaMultiplier = value; }
        get { return this.alphaMultiplier; }
    }

    public Color BrushColour
    {
        set { this.brushColour = value; }
        get { return this.brushColour; }
    }

    public eFallOff Falloff
    {
        set { this.fallOff = value; }
    }

    public enum eFallOff
    {
        INVERSE_SQUARE,
        LINEAR,
        LINEAR_SQUARED,
        LINEAR_POWER_FIVE,
        LINEAR_POWER_X,
        CURVE,
        SOFTSPRAY
    };

    private delegate float CircleSampleDelegate(float nx, float ny);

    /// <summary>
    /// Compares squared distances, so alpha fades linearly in r squared: at r 0.5 with radii 0.25
    /// and 0.99, (0.25-0.0625)/(0.9801-0.0625) is about 0.20, giving alpha 0.80.
    /// </summary>
    private float CircleSampleInverseSquare(float zWidth, float zHeight)
    {
        float dist = zWidth * zWidth + zHeight * zHeight;
        float inner = innerRadiusNormalised * innerRadiusNormalised;
        float outer = outerRadiusNormalised * outerRadiusNormalised;
        float range = outer - inner;
        float output = Mathf.Clamp01((dist - inner) / range);
        return 1.0f - output;
    }

    /// <summary>
    /// The same example gives (0.5-0.25)/0.74, about 0.34, so alpha 0.66; the clamp keeps the
    /// result in 0..1 for the shaping functions below.
    /// </summary>
    private float CircleSampleLinear(float zWidth, float zHeight)
    {
        float dist = Mathf.Sqrt(zWidth * zWidth + zHeight * zHeight);
        float range = outerRadiusNormalised - innerRadiusNormalised;
        float output = Mathf.Clamp01((dist - innerRadiusNormalised) / range);
        return 1.0f - output;
    }

    private float CircleSampleLinearSquared(float zWidth, float zHeight)
    {
        float val = this.CircleSampleLinear(zWidth, zHeight);
        return val * val;
    }

    private float CircleSampleLinearPowerFive(float zWidth, float zHeight)
    {
        float val = this.CircleSampleLinear(zWidth, zHeight);
        return val * val * val * val * val;
    }

    private float CircleSampleLinearPowerX(float zWidth, float zHeight)
    {
        float val = this.CircleSampleLinear(zWidth, zHeight);
        return Mathf.Pow(val, powerX);
    }

    /// <summary>
    /// The curve's x axis runs from the outer edge at 0 to the inner radius at 1.
    /// </summary>
    private float CircleSampleCurve(float zWidth, float zHeight)
    {
        float val = this.CircleSampleLinear(zWidth, zHeight);
        return curve.Evaluate(val);
    }

    private float CircleSampleSoftSprayCurve(float zWidth, float zHeight)
    {
        float val = this.CircleSampleLinear(zWidth, zHeight);
        return softSprayCurve.Evaluate(val);
    }

    /// <summary>
    /// Builds a new texture on each call, using the size read back from the created texture.
    /// </summary>
    public Texture RenderBrush()
    {
        Texture2D texture = TextureHelper.CreateTexture2DWithDefaultSettings(width, height, TextureFormat.ARGB32, mipmap, linearFilter);

        int textureWidth = texture.width;
        int textureHeight = texture.height;

        // With width 128 the step is 0.015625, so x runs from -1 up to one step short of 1 and
        // never samples +1 itself.
        float stepX = 2.0f / textureWidth;
        float stepY = 2.0f / textureHeight;

        Color32[] pixels = new Color32[textureWidth * textureHeight];

        int pixelIndex = 0;
        float y = -1.0f;

        Color32 colour = this.brushColour;

        CircleSampleDelegate directive = null;

        switch(this.fallOff)
        {
            case eFallOff.LINEAR:
                directive = this.CircleSampleLinear;
                break;
            case eFallOff.INVERSE_SQUARE:
                directive = this.CircleSampleInverseSquare;
                break;
            case eFallOff.LINEAR_SQUARED:
                directive = this.CircleSampleLinearSquared;
                break;
            case eFallOff.LINEAR_POWER_FIVE:
                directive = this.CircleSampleLinearPowerFive;
                break;
            case eFallOff.LINEAR_POWER_X:
                directive = this.CircleSampleLinearPowerX;
                break;
            case eFallOff.CURVE:
                directive = this.CircleSampleCurve;
                break;
            case eFallOff.SOFTSPRAY:
                directive = this.CircleSampleSoftSprayCurve;
                break;
            default:
                directive = this.CircleSampleInverseSquare;
                break;
        }

        for (int i = 0; i < textureHeight; i++)
        {
            float x = -1.0f;

            for (int k = 0; k < textureWidth; k++)
            {
                float a = directive(x, y);
                // An alpha above 1 is clamped when the Color is converted to Color32 at the store
                // below.
                a = a * this.alphaMultiplier;

                // Only alpha comes from the falloff; brushColour keeps its RGB and loses its own
                // alpha.
                Color newColour = colour;
                newColour.a = a;

                pixels[pixelIndex++] = newColour;

                x = x + stepX;
            }

            y = y + stepY;
        }

        texture.SetPixels32(pixels);
        texture.Apply();

        return texture;
    }

    void Start()
    {
        Texture texture = this.RenderBrush();
        this.GetComponent<Renderer>().sharedMaterial.mainTexture = texture;
    }
}
