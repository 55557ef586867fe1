/*
 * Ground piece that can split in two. Start crops its sprite to a texture rectangle matching its
 * world width, beginning deltaRectTextureX into the texture, and moves the scale into the collider
 * size. createRazlom records the edges of ClassLandDisaster.cloneNozh. Five physics steps later
 * makeNew2Grounds spawns ground prefabs for the parts left and right of it, each continuing the
 * texture where the previous one ended; on the sixth step CREATE_RAZLOM is posted and the original
 * is marked for removal.
 */
using UnityEngine;

public class ClassGroundRazlom : ClassGroundSeisma
{
    //var
    float scaleKoord;

    public SpriteRenderer spriteRender;    
    public GameObject      ground;
    int timeAction;
    public static string CREATE_RAZLOM = "CREATE_RAZLOM";
    public static int IDD = 0;
    int idd;

    [HideInInspector]public float groundHalfWidth;
    public        float deltaRectTextureX;
    bool                ifStartRazlom;
    float               refForNewGround2;
    float               refForNewGround1;

    //method

    public override void Start()
    {
        base.Start();

        IDD++;
        idd = IDD;

        spriteRender = GetComponent<SpriteRenderer>();
        groundHalfWidth = this.spriteRender.bounds.extents.x;

        float   worldWidth  = groundHalfWidth * 2.0f / transform.localScale.x;
        float   picWidth    = spriteRender.sprite.texture.width;
        scaleKoord          = picWidth / worldWidth;

        // The factor that turns world units into texture pixels below is 100, whatever the
        // measured ratio. This matches Sprite.Create's default of 100 pixels per unit, so the
        // cropped sprite keeps its world size.
        scaleKoord          = 100f;

        createTextureWithScale_1x1  (transform.position.x - groundHalfWidth, transform.position.x + groundHalfWidth, deltaRectTextureX);
        createLine();
    }

    public void cancelRazlom()
    {
        ifStartRazlom = false;
    }

    /// <summary>
    /// Example: ground 4 units wide with deltaX 1.5 becomes a 400-pixel-wide rectangle starting 150
    /// pixels in. It is clamped to the texture size and aligned to the texture's top edge through
    /// newY. Scale resets to 1 after the collider absorbs it.
    /// </summary>
    void createTextureWithScale_1x1(float leftX, float rightX, float deltaX = 0)
    {
        ifStartRazlom = false;

        leftX  *= scaleKoord;
        rightX *= scaleKoord;
        deltaX *= scaleKoord;

        float    fragmentWidth  =  rightX - leftX;
        float    fragmentHeight =  spriteRender.bounds.extents.y * 2.0f   * scaleKoord;

        Vector3   v3  = transform.localScale;

        BoxCollider2D box = GetComponent<BoxCollider2D>();
        box.size = new Vector3(box.size.x * v3.x, box.size.y * v3.y, 0);
        transform.localScale = new Vector3(1f, 1f, 0f);

        Texture2D fonTexture = spriteRender.sprite.texture;

        Vector2 startSize = new Vector3(fragmentWidth, fragmentHeight, 0);
        Vector2 originalSize = new Vector3(fonTexture.width, fonTexture.height);

        if (startSize.x > fonTexture.width)
        {
            startSize.x = fonTexture.width;
        }

        if (startSize.y > fonTexture.height)
        {
            startSize.y = fonTexture.height;
        }

        var newY      =  originalSize.y - startSize.y;

        Rect rect     = new Rect(deltaX, newY, startSize.x, startSize.y);
        Sprite s2     = Sprite.Create(fonTexture, rect, new Vector2(0.5f, 0.5f));
        spriteRender.sprite = s2;
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();

        if (ifStartRazlom)
        {
            timeAction++;

            // The split and the notification fall on consecutive steps, so the new parts exist
            // before CREATE_RAZLOM is posted.
            if (timeAction == 5)
            {
                makeNew2Grounds();
            }

            if (timeAction == 6)
            {
                NotificationCenter.getI.postNotification(CREATE_RAZLOM, gameObject);
                isLive = false;
            }
        }
    }

    public void createRazlom()
    {
        if (ifStartRazlom == false)
        {
            ifStartRazlom = true;
            timeAction = 0;

            GameObject nozh  = ClassLandDisaster.cloneNozh;
            // The left part ends at the nozh's left edge and the right part starts at its right
            // edge.
            refForNewGround2 = nozh.transform.position.x - ClassLandDisaster.nozhHalfWidth;
            refForNewGround1 = nozh.transform.position.x + ClassLandDisaster.nozhHalfWidth;
        }
    }

    void makeNew2Grounds()
    {
        float widthLeft = createNewPartGround_ByScale(transform.position.x - groundHalfWidth, refForNewGround2, render.material.color, deltaRectTextureX);
        createNewPartGround_ByScale(refForNewGround1, transform.position.x + groundHalfWidth, render.material.color, widthLeft + deltaRectTextureX);
    }

    /// <summary>
    /// Spawns a ground prefab centred between leftX and rightX, scaled against this sprite's half
    /// width at scale 1; parts 0.14 units wide or narrower are skipped. Example: leftX -3, rightX
    /// -1 and halfWidth 2 give a centre of -2 and an x scale of 0.5. The return value is the full
    /// part width plus the nozh width, even for skipped parts.
    /// </summary>
    float createNewPartGround_ByScale(float leftX, float rightX, Color color, float deltaX = 0)
    {
        float originalScale  = transform.localScale.y;

        transform.localScale = new Vector3(1f, 1f, 0f);

        float halfWidth      = spriteRender.bounds.extents.x;

        float widthPart      = (rightX - leftX) / 2.0f;
        float posNew         = leftX + widthPart;

        float scaleWidth     = widthPart / halfWidth;

        if (widthPart > 0.07)
        {
            GameObject part = Instantiate(ground, new Vector3(posNew, transform.position.y, 0), transform.rotation);

            part.transform.localScale = new Vector3(scaleWidth, originalScale, 0);
            part.GetComponent<ClassGround>().deltaRectTextureX = deltaX;

            part.GetComponent<Renderer>().material.color = color;
        }

        float usedWidth      = widthPart * 2.0f + ClassLandDisaster.nozhHalfWidth * 2.0f;

        transform.localScale = new Vector3(1f, originalScale, 0f);

        return usedWidth;
    }

    public override void destroy()
    {
        base.destroy();
    }
}
