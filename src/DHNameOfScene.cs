/*
 * Picks a loading-background texture from the active scene's name and puts it on this GameObject's
 * renderer, once, when the component starts. Start caches the transform and the renderer's
 * material. OnRoadText then compares the scene name against a fixed set of names, loads one
 * texture through PNGResourceLoader.GetLoadingBGTexture and assigns it to that material. Story
 * scenes come in pairs whose chapter numbers differ by five, and both scenes of a pair get the
 * same texture. After the switch, the material's tint is zeroed and the object is stretched along
 * x. Update is empty, so the choice is never made again later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DHNameOfScene : MonoBehaviour {

    /// <summary>
    /// Cached Transform of this GameObject, set in Start and used by OnRoadText to apply the final
    /// scale.
    /// </summary>
    private Transform m_transfom = null;

    /// <summary>
    /// The renderer's own material instance, fetched once in Start; OnRoadText writes every chosen
    /// texture to it.
    /// </summary>
    private Material m_texMat = null;

    #region COMMON_FUNCTION

    // Use this for initialization
    void Start()
    {
        // Both fields must be set before OnRoadText runs, because it writes through them and would
        // throw a null reference otherwise.
        m_transfom = transform;
        // Reading Renderer.material gives this renderer its own material instance, so the texture
        // change below does not alter the shared asset that other renderers use. This line throws
        // if the GameObject has no Renderer.
        m_texMat = GetComponent<Renderer>().material;
        // Runs once, so the texture comes from whichever scene is active at this moment.
        OnRoadText();
    }

    // Update is called once per frame
    void Update()
    {
    }

    #endregion

    /// <summary>
    /// Chooses the texture by an exact, case-sensitive comparison of the active scene name. Every
    /// branch ends in one GetLoadingBGTexture call, so each run assigns exactly one texture.
    /// </summary>
    void OnRoadText()
    {
        // A name that matches no case falls to the default branch, so the previous texture is
        // never left in place.
        switch (SceneManager.GetActiveScene().name)
        {
            // Only this exact name, trailing underscore included, selects douglas_txt.
            case "DHTown_":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("douglas_txt");
                break;

            #region Story mode chapter1
            // Two labels share one body: both DHChapter6_3 and DHChapter1_3, for example, reach
            // the oldtown3 branch below. The same pairing of chapter N with chapter N plus five
            // repeats in every story region.
            case "DHChapter6_1":
            case "DHChapter1_1":
                 m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("oldtown1");
                break;
            case "DHChapter6_2":
            case "DHChapter1_2":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("oldtown2");
                break;
            case "DHChapter6_3":
            case "DHChapter1_3":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("oldtown3");
                break;
            case "DHChapter6_4":
            case "DHChapter1_4":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("oldtown4");
                break;
            case "DHChapter6_5":
            case "DHChapter1_5":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("oldtown5");
                break;
            case "DHChapter6_6":
            case "DHChapter1_6":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("oldtown6");
                break;
            case "DHChapter6_7":
            case "DHChapter1_7":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("oldtown7");
                break;
            case "DHChapter6_8":
            case "DHChapter1_8":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("oldtown8");
                break;
            case "DHChapter6_9":
            case "DHChapter1_9":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("oldtown9");
                break;
            #endregion
            #region Story mode chapter2
            // DHChapter7_k and DHChapter2_k share the catacomb textures, with k running from 1 to
            // 9.
            case "DHChapter7_1":
            case "DHChapter2_1":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb1");
                break;
            case "DHChapter7_2":
            case "DHChapter2_2":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb2");
                break;
            case "DHChapter7_3":
            case "DHChapter2_3":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb3");
                break;
            case "DHChapter7_4":
            case "DHChapter2_4":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb4");
                break;
            case "DHChapter7_5":
            case "DHChapter2_5":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb5");
                break;
            case "DHChapter7_6":
            case "DHChapter2_6":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb6");
                break;
            case "DHChapter7_7":
            case "DHChapter2_7":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb7");
                break;
            case "DHChapter7_8":
            case "DHChapter2_8":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb8");
                break;
            case "DHChapter7_9":
            case "DHChapter2_9":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb9");
                break;
            #endregion
            #region Story mode chapter3
            // Pairs DHChapter8_k with DHChapter3_k; the texture names in this region put an
            // underscore before the number, unlike the oldtown and catacomb names.
            case "DHChapter8_1":
            case "DHChapter3_1":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_1");
                break;
            case "DHChapter8_2":
            case "DHChapter3_2":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_2");
                break;
            case "DHChapter8_3":
            case "DHChapter3_3":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_3");
                break;
            case "DHChapter8_4":
            case "DHChapter3_4":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_4");
                break;
            case "DHChapter8_5":
            case "DHChapter3_5":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_5");
                break;
            case "DHChapter8_6":
            case "DHChapter3_6":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_6");
                break;
            case "DHChapter8_7":
            case "DHChapter3_7":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_7");
                break;
            case "DHChapter8_8":
            case "DHChapter3_8":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_8");
                break;
            case "DHChapter8_9":
            case "DHChapter3_9":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_9");
                break;
            #endregion
            #region Story mode chapter4
            // Pairs DHChapter9_k with DHChapter4_k for k from 1 to 9.
            case "DHChapter9_1":
            case "DHChapter4_1":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("wasteland_1");
                break;
            case "DHChapter9_2":
            case "DHChapter4_2":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_2");
                break;
            case "DHChapter9_3":
            case "DHChapter4_3":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("wasteland_3");
                break;
            case "DHChapter9_4":
            case "DHChapter4_4":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("wasteland_4");
                break;
            case "DHChapter9_5":
            case "DHChapter4_5":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("wasteland_5");
                break;
            case "DHChapter9_6":
            case "DHChapter4_6":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("wasteland_6");
                break;
            case "DHChapter9_7":
            case "DHChapter4_7":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("wasteland_7");
                break;
            case "DHChapter9_8":
            case "DHChapter4_8":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("wasteland_8");
                break;
            case "DHChapter9_9":
            case "DHChapter4_9":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("wasteland_9");
                break;
            #endregion
            #region Story mode chapter5
            // Chapter 10 pairs with chapter 5. Because whole strings are compared, DHChapter10_1
            // never matches the DHChapter1_1 case.
            case "DHChapter10_1":
            case "DHChapter5_1":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("bloodcastle_1");
                break;
            case "DHChapter10_2":
            case "DHChapter5_2":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("bloodcastle_2");
                break;

            case "DHChapter10_3":
            case "DHChapter5_3":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("bloodcastle_3");
                break;

            case "DHChapter10_4":
            case "DHChapter5_4":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("bloodcastle_4");
                break;

            case "DHChapter10_5":
            case "DHChapter5_5":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("bloodcastle_5");
                break;

            case "DHChapter10_6":
            case "DHChapter5_6":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("bloodcastle_6");
                break;

            case "DHChapter10_7":
            case "DHChapter5_7":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("bloodcastle_7");
                break;

            case "DHChapter10_8":
            case "DHChapter5_8":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("bloodcastle_8");
                break;

            case "DHChapter10_9":
            case "DHChapter5_9":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("bloodcastle_9");
                break;
            #endregion 

            // A single scene name with no paired chapter.
            case "CrackOfTime_Scene":
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("infinity_dungeon");
                break;
            // Catches every other scene name, such as a scene added without its own case.
            default:
                m_texMat.mainTexture = PNGResourceLoader.GetLoadingBGTexture("boss_raid");
                break;
                
        }
        // Fetches the same material instance cached in m_texMat and sets its _TintColor property
        // to zero in all four channels, whichever branch was taken.
        GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0, 0, 0,0));
        // Sets x to 10.31 and y and z to 1, replacing any scale the object had before.
        m_transfom.localScale = new Vector3(10.31f,1f,1f);
    }
}
