/*
 * Drives the game's menus and run flow. It hides and shows UI canvases and scene objects, starts
 * endless, level, mission and insane runs by enabling and calling the CameraSmoothFollow
 * component, and gates modes on the saved "LvApto" level. It also paces Unity Ads with a static
 * counter, offers coin and rewarded-ad continues, and keeps settings, coins and counters in
 * PlayerPrefs. Awake caches components, captures start positions and hides panels. Start then
 * shows the main menu, and UI buttons call the public methods. The static fields outlive scene
 * reloads through Reset, so the ad and rating counters carry over between loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Analytics;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GestorLandia : MonoBehaviour {
    #region Atributes
    /// <summary>
    /// Number of run or mission starts between interstitial ads. CheckAvai also uses the same value
    /// 15 as the level needed for modes 2 and 3.
    /// </summary>
    const int contadorReset = 15;
    /// <summary>
    /// Start value of Rates. The rating panel appears when Start has brought Rates down to 1, which
    /// is the 29th Start since the last reset.
    /// </summary>
    const int contadorRates = 30;
    /// <summary>
    /// Filled lazily by GetInstance.
    /// </summary>
    private static GestorLandia instance;

    [Header("Menus")]
    [Space(2)]
    public GameObject CRates;
    public GameObject CCompraS;
    public GameObject CHud;
    public GameObject CHudLv;
    public GameObject FondoComra; 
    public GameObject CPlay;
    public GameObject CGO;
    public GameObject CSettings;
    public GameObject CLevel;
    public GameObject Controles;
    public GameObject RCompras;
    public GameObject Rvives;
    public GameObject CDeadLv;
    public GameObject ClvEnd;
    public GameObject bCamConti;

    [Space(2)]
    [Header("Mision")]
    [Space(2)]
    public GameObject CamMision;

    public GameObject MisionBox;
    public GameObject MisionBoton;
    public GameObject InsaneBoton;
    public GameObject ImagNoPlay;
    public Text aviso;
    public GameObject bShooy;
    public GameObject backShoot;



    public GameObject StartMision;
    public GameObject CMision;
    public GameObject CQuest;
    public GameObject GestorQuest;

    public GameObject MaquinaMision;
    public GameObject Avisador;
    public GameObject AvisadorQuest;
    public GameObject LuzQuest;
    public Image sound;
    public Image shadow;
    /// <summary>
    /// Loaded from "Rateado" in Awake. Any nonzero value keeps the rating panel from opening in
    /// Start.
    /// </summary>
    private int Rateado;

    #region Secundarios
    public GameObject AComprar;
    public GameObject BoxSelec;
    public GameObject toEvery;
    public GameObject toRecord;
    public GameObject Aplay;
    public GameObject title;
    public GameObject ImagenFade;
    /// <summary>
    /// Image of ImagenFade. It is cached in Awake before ResetLv starts FadeOutLevelLabel, which
    /// needs it.
    /// </summary>
    private Image aFadear;
    public GameObject ImagenPausa;
    public GameObject ImagenPausaB;
    private Image SuPausa;
    public Text siPAusa;
    private bool pausado;

    /// <summary>
    /// True while a run is in progress. Update adds play time only while it is set, and every death
    /// or end panel sets it back to false.
    /// </summary>
    static public bool Jugando;
    static public bool Questando;

    public GameObject LaCamara;
    private CameraSmoothFollow Seguimiento;

    public GameObject CamaSelec;
    public GameObject LighSelec;
    public GameObject SwipeAnim;

    public GameObject CuboPlayer;

    public GameObject MasterSelec;

    Light suLuz;
    CambioMiClima suClima;
    /// <summary>
    /// Seconds accumulated while Jugando is true. Logros compares it with 30 and 300.
    /// </summary>
    private float timejugado;
    Color LuzDia = new Color(1, 0.957f, 0.839f, 1);

    /// <summary>
    /// Ambient sky colour applied when entering character selection in PlaSelec.
    /// </summary>
    Color Ambdia = new Color(0.502f, 0.875f, 1, 1);

    public GameObject InstaNorm;
    public GameObject InstaLv;
    /// <summary>
    /// True for level-mode runs (realDale, siConti and the finished-ad continue). Mission and
    /// insane starts set it false.
    /// </summary>
    public static bool leveando;
    /// <summary>
    /// Start positions of the level root and the camera, captured in Awake so that realDale can put
    /// both back before each level run.
    /// </summary>
    private Vector3 posInstaLv;
    private Vector3 posCamera;

    public GameObject InstaDeco;
    public GameObject InstaTre;
    public GameObject ShoCredi;
    public static int shareveces;
    public static int comproAds;
    public AdsGestion misAds;
    public GameObject Contiad;
    /// <summary>
    /// Continue counter for the current run. Start and realDale set it to 1, so the "&lt; 2" checks
    /// allow one continue, and at 2 the continue offers are hidden.
    /// </summary>
    private int Continues;
    /// <summary>
    /// Coin price of a continue. It starts at 100 in Start, doubles after each coin continue, and
    /// is shown in context.
    /// </summary>
    private int Costo;
    public Text context;
    public Image imgConti;
    public Sprite imgrestart;
    private bool visualo;
    public GameObject Cami;
    private Color elActual;
    private Texture2D shareTexture;
    private bool grabame;

    private int SuperBest;

    int LvActivo;
    /// <summary>
    /// Level number shown in the refusal message. Callers set it before calling CheckAvai.
    /// </summary>
    int require;
    /// <summary>
    /// Set by TestSh when the package lookup throws.
    /// </summary>
    bool fail;
    bool instalado;
    public Text shoottx, restar;
    /// <summary>
    /// Value of "Shoots". A value of 1 means the install bonus was granted, and Awake then hides
    /// bShooy.
    /// </summary>
    private int entregado;
    public GameObject GestorREgal;
    /// <summary>
    /// Count of level runs, loaded in Awake and saved again after each increment in realDale.
    /// </summary>
    private int jugados;

    #endregion
    #endregion

    #region Contador Ads
    /// <summary>
    /// Shared by GoDale and the mission path of CheckAvai. Each start subtracts one, and at zero an
    /// ad is due and the counter goes back to 15. For example, 10 level starts and then 5 mission
    /// entries reach the ad together.
    /// </summary>
    public static int contadorAds = contadorReset;
    public static int Rates = contadorRates;

    /// <summary>
    /// Finds the scene's GestorLandia on first use and caches it. The result is null when the scene
    /// has none.
    /// </summary>
    public static GestorLandia GetInstance() {
        if (instance == null) {
            instance = FindObjectOfType<GestorLandia>();
        }
        return instance;
    }
    #endregion

    /// <summary>
    /// Asks Android's PackageManager for the launch intent of the package named below. A thrown
    /// exception or a null intent counts as not installed, and the result goes into instalado. The
    /// Java proxies are disposed afterwards.
    /// </summary>
    public void TestSh()
    {
        // Package name of the application to be found.
        string m_strBundleID = "com.ZenlaVan.ShootyHeroes";

        // Create object for unity player
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        // Create object for current activity
        AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");

        // Create object for package manager
        AndroidJavaObject pm = ca.Call<AndroidJavaObject>("getPackageManager");

        // Create object for intent for provided package name
        AndroidJavaObject oj_intent = null;
        try
        {
            oj_intent = pm.Call<AndroidJavaObject>("getLaunchIntentForPackage", m_strBundleID);
        }
        catch (System.Exception e)
        {
            fail = true;
        }

        //validate to check whether app is installed or not
        if (fail || oj_intent == null)
        {
            instalado = false;
        }
        else
        {
            instalado = true;
            // The intent is disposed only in the branch where it exists.
            oj_intent.Dispose();
        }
        pm.Dispose();
        ca.Dispose();
        up.Dispose();
    }


    #region Initial Methods
    void Awake() {
        jugados = PlayerPrefs.GetInt("Jugados");
        GestorREgal.SetActive(true);
        // Once "Shoots" is 1, the offer button stays hidden on every load.
        entregado = PlayerPrefs.GetInt("Shoots");
        if (entregado == 1)
        {
            bShooy.SetActive(false);

        }
        // The fade image must be active and cached before ResetLv, because ResetLv starts the fade
        // coroutine that uses aFadear.
        ImagenFade.SetActive(true);
        aFadear= ImagenFade.GetComponent<Image>();
        ResetLv();
        bCamConti.SetActive(true);
        ImagNoPlay.SetActive(false);
        Contiad.SetActive(true);
      
        // Captured before any run can move these objects, so realDale always restores the layout
        // as the scene loaded it.
        posInstaLv = InstaLv.transform.position;
        posCamera = LaCamara.transform.position;
        CHudLv.SetActive(false);
        ClvEnd.SetActive(false);
        CDeadLv.SetActive(false);
        InstaLv.SetActive(false);
        Rateado = PlayerPrefs.GetInt("Rateado");
        CRates.SetActive(false);
        BoxSelec.SetActive(false);
        grabame = false;
        LuzQuest.SetActive(false);
        MisionBox.SetActive(false);
        CMision.SetActive(false);
        CQuest.SetActive(false);
        CLevel.SetActive(false);
        GestorQuest.SetActive(false);
        Application.targetFrameRate = 60;

        // The screen is kept awake during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // The scene must contain an object named "Luces" with both a Light and a CambioMiClima.
        // Without it these lookups throw.
        suLuz= GameObject.Find("Luces").GetComponent< Light>();
        suClima = GameObject.Find("Luces").GetComponent<CambioMiClima>();
        RCompras.SetActive(false);

        suLuz.enabled = true;
        // Time.timeScale is global and survives LoadScene, so a reload from a paused state would
        // otherwise start frozen.
        Time.timeScale = 1;

        StartCoroutine(FadeOutLevelLabel());


        SwipeAnim.SetActive(false);

        CamaSelec.SetActive(false);
        LighSelec.SetActive(false);
        CuboPlayer.SetActive(false);
        MasterSelec.SetActive(false);
        CCompraS.SetActive(false);
        Rvives.SetActive(false);
        Jugando = false;
        Seguimiento = LaCamara.GetComponent< CameraSmoothFollow>();
        pausado = false;
        ImagenPausa.SetActive(false);
        siPAusa.enabled = false;
        SuPausa = ImagenPausa.GetComponent<Image>();
        // The pause overlay is set to half transparency, keeping its own colour.
        Color elpause = SuPausa.color;
        elpause.a = 0.5f;
        SuPausa.color = elpause;

        // Applies the saved sound and shadow choices to the audio listener, quality settings and
        // their button icons.
        LoadShadow();
    }

    public void CloShoy()
    {
        backShoot.SetActive(false);
    }
    /// <summary>
    /// Grants 2500 coins once and sets "Shoots" to 1 when the companion game is found. Awake hides the
    /// offer button once "Shoots" is 1.
    /// </summary>
    public void ShowShoty()
    {
        restar.text = Language.Get("REST");
        backShoot.SetActive(true);
        TestSh();
        shoottx.text = Language.Get("SHOOTY");
        if (instalado)
        {
            restar.text = Language.Get("REST");
            shoottx.text = Language.Get("SHOOTYOK");
            if (PlayerPrefs.GetInt("Shoots") == 0)
                Monedero.m_cmonedas += 2500;
            PlayerPrefs.SetInt("Perras", Monedero.m_cmonedas);
            PlayerPrefs.SetInt("Shoots", 1);
        }
    }
    /// <summary>
    /// Only the first call, while "Shoteado" is 0, adds 200 coins and sets the flag. Both branches
    /// open the same store page.
    /// </summary>
    public void GotoShoty()
    {
        int conso = PlayerPrefs.GetInt("Shoteado");
        if (conso == 0)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.ZenlaVan.ShootyHeroes");
            Monedero.m_cmonedas += 200;
            PlayerPrefs.SetInt("Shoteado", 1);
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.ZenlaVan.ShootyHeroes");

        }
        
    }

    /// <summary>
    /// Reads the stored best score through SetUpRecording only when recording is reported as ready.
    /// </summary>
    public void OnReadyForRecording(bool enabled)
    {
        if (enabled)
        {
            SetUpRecording();
        }
    }

    public void ShowCrediW()
    {
        if (ShoCredi.activeSelf)
        {
            ShoCredi.SetActive(false);

        } else
        {
            ShoCredi.SetActive(true);
        }
    }
    /// <summary>
    /// Runs after every Awake in the scene. It resets the continue price to 100 and the continue
    /// count to 1, and leaves only the main menu canvas and title visible.
    /// </summary>
    void Start() {
        backShoot.SetActive(false);
        MaquinaMision.SetActive(false);
        visualo = false;
        Costo = 100;
        context.text = Language.Get("SAVE") + Costo.ToString();
        Continues = 1;
        Controles.SetActive(false);
        CSettings.SetActive(false);
        elActual = suLuz.color;
        StartCoroutine(FadeOutLevelLabel());
        Seguimiento.enabled = false;
        CPlay.SetActive(true);
        CHud.SetActive(false);
        CGO.SetActive(false);
        CCompraS.SetActive(false);
        CamaSelec.SetActive(false);
        LighSelec.SetActive(false);
       
        // Missions go through an ad, so their button is shown only where Unity Ads reports
        // support.
        if (Advertisement.isSupported)
        {
            MisionBoton.SetActive(true);
        } else
        {
            MisionBoton.SetActive(false);
        }
        title.SetActive(true);
        // Example: with Rates at 2 and Rateado 0, this Start makes Rates 1, opens the rating panel
        // and sets the counter back to 30.
        Rates--;
        if (Rates == 1 && Rateado == 0)
        {
           
            CRates.SetActive(true);
            ResetContRate();
        }

    }

    private void SetUpRecording() {

        SuperBest = PlayerPrefs.GetInt("Maricas");
    }


    #endregion

    #region Buttons
    /// <summary>
    /// Switches from any menu to the in-run HUD and sets Jugando. Callers are realDale,
    /// EmpezamosMision, StartPvp and the insane path of CheckAvai. The estatus argument is not
    /// read.
    /// </summary>
    public void Estado(bool estatus) {
        StartCoroutine(FadeOutLevelLabel());
        AComprar.SetActive(false);
        Aplay.SetActive(false);
        title.SetActive(false);
        BoxSelec.SetActive(false);


        Jugando = true;
        CPlay.SetActive(false);
        CHud.SetActive(true);
        CGO.SetActive(false);
        CamMision.SetActive(false);
        MisionBox.SetActive(false);
        StartMision.SetActive(false);
        MisionBoton.SetActive(false);
        CLevel.SetActive(false);

        bShooy.SetActive(false);
        backShoot.SetActive(false);
    }
    /// <summary>
    /// Recording mode: CheckAvai mode 3, needing level 15.
    /// </summary>
    public void Grabala()
    {
        require = 15;
        CheckAvai(3);
    }
    public void LevelMenu()
    {
        ClvEnd.SetActive(false);
        CDeadLv.SetActive(false);
        CLevel.SetActive(true);
        AComprar.SetActive(false);
        title.SetActive(false);
        CPlay.SetActive(false);
        CHud.SetActive(false);
        CGO.SetActive(false);
    }

    public void Compras()
    {
        RCompras.SetActive(true);
    }

    public void CRCompras()
    {
        RCompras.SetActive(false);
        FondoComra.SetActive(false);
    }

    /// <summary>
    /// Snaps the fade image to opaque, holds it for 0.85 s, fades it out over 0.85 s and then
    /// deactivates it. WaitForSeconds uses scaled time, so this stalls while the game is paused.
    /// </summary>
    IEnumerator FadeOutLevelLabel()
    {
        ImagenFade.SetActive(true);
        aFadear.CrossFadeAlpha(1f, 0f, false);

        yield return new WaitForSeconds(0.85f);
        aFadear.CrossFadeAlpha(0f, .85f, false);

        yield return new WaitForSeconds(.85f);

        ImagenFade.SetActive(false);
        yield return null;

    }


    /// <summary>
    /// Opens settings from the menu, clears Jugando and hides the reward object.
    /// </summary>
    public void ajustes()
    {
        GestorREgal.SetActive(false);
        Jugando = false;
        title.SetActive(false);
        CGO.SetActive(false);
        CPlay.SetActive(false);
        CSettings.SetActive(true);
        Controles.SetActive(false);

    }

   

    /// <summary>
    /// Counts shares in a static field and sends the running total as the "Share" analytics event.
    /// The screen grab runs as a coroutine after the frame.
    /// </summary>
    public void Share()
    {
        StartCoroutine(Capturador());

        shareveces++;

        string eventName = "Share";
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("Shareveces", shareveces);
        Analytics.CustomEvent(eventName, eventData);
    }

    /// <summary>
    /// Shows the notice for 3 seconds through Disabler.
    /// </summary>
    public void ShowAviso()
    {
        Avisador.SetActive(true);
        StartCoroutine(Disabler(3, Avisador));

    }

    public void ShowAvisoQuest()
    {
        AvisadorQuest.SetActive(true);

        StartCoroutine(Disabler(3, Avisador));

    }

    /// <summary>
    /// After tiempo seconds it deactivates the given object and also AvisadorQuest.
    /// </summary>
    IEnumerator Disabler(float tiempo, GameObject matar)
    {
        yield return new WaitForSeconds(tiempo);
        matar.SetActive(false);
        AvisadorQuest.SetActive(false);

    }

    /// <summary>
    /// Waits for WaitForEndOfFrame so that ReadPixels copies the finished frame, at full screen
    /// size.
    /// </summary>
    IEnumerator Capturador()
    {
        yield return new WaitForEndOfFrame();
        Texture2D shareTexture = new Texture2D(Screen.width, Screen.height);

        shareTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        shareTexture.Apply();
        Destroy(shareTexture);
    }

    
        /// <summary>
        /// "Sound" is stored inverted: 1 means muted and 0 means on. LoadShadow reads it the same
        /// way, so a fresh install starts with sound.
        /// </summary>
        public void ToGleSound()
        {
        if (AudioListener.volume == 1)
        {
            PlayerPrefs.SetInt("Sound", 1);

                sound.color = Color.grey;
            AudioListener.volume = 0;

            
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 0);

            AudioListener.volume = 1;
            sound.color = Color.white;
        }
        
        
    }

    /// <summary>
    /// "Sombras" is also inverted: 1 sets shadow distance 0 (off) and 0 sets 40 units, with the
    /// icon turning grey when shadows are off.
    /// </summary>
    public void ToGleShadow()
    {
        int sombras = PlayerPrefs.GetInt("Sombras");
        if (sombras == 1)
        {
            QualitySettings.shadowDistance = 40;
            PlayerPrefs.SetInt("Sombras", 0);

            shadow.color = Color.white;
        }else
        {
            
                shadow.color = Color.grey;
            QualitySettings.shadowDistance = 0;
            PlayerPrefs.SetInt("Sombras", 1);


        }
    }

    /// <summary>
    /// Missing keys read as 0, which gives sound at full volume and shadows at 40 units.
    /// </summary>
    public void LoadShadow()
    {
        int sombras = PlayerPrefs.GetInt("Sombras");
        int sonido = PlayerPrefs.GetInt("Sound");

        if (sonido == 0)
        {
            AudioListener.volume = 1;
            sound.color = Color.white;
        }
        else
        {

            AudioListener.volume = 0;
            sound.color = Color.grey;


        }
        if (sombras == 0)
        {
            QualitySettings.shadowDistance = 40;

            shadow.color = Color.white;
        }
        else
        {

            shadow.color = Color.grey;
            QualitySettings.shadowDistance = 0;


        }
    }
    #endregion

    public static void ResetContRate()
    {
        Rates = contadorRates;
    }
    public static void ResetCont()
    {
        contadorAds = contadorReset;

    }

    /// <summary>
    /// require is the level shown in the refusal message, the same LvApto 10 that CheckAvai tests
    /// for missions.
    /// </summary>
    public void Misiones()
    {
         require = 10;
        CheckAvai(1);
    }

    /// <summary>
    /// Opens the mission screen once CheckAvai allows it, either after a finished ad or when no ad
    /// is due. It raises comproAds and reports it as "VeoAnuncioPorQuest".
    /// </summary>
    void GoMision()
    {
        GestorREgal.SetActive(false);

        GestorQuest.SetActive(true);
        AComprar.SetActive(false);
        title.SetActive(false);
        LuzQuest.SetActive(true);
        CMision.SetActive(true);
            CamMision.SetActive(true);
        MisionBox.SetActive(true);
        StartMision.SetActive(true);
        CPlay.SetActive(false);
        CHud.SetActive(false);
        CGO.SetActive(false);
        Rvives.SetActive(false);
        comproAds++;
        visualo = true;
        string eventName = "VeoAnuncioPorQuest";
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("ComproAds", comproAds);
        Analytics.CustomEvent(eventName, eventData);
    }

    /// <summary>
    /// Insane mode: AdsGestion.sudmg is set to 2 before CheckAvai mode 2, which needs level 15.
    /// </summary>
    public void Empezamos()
    {
        AdsGestion.sudmg = 2;

        require = 15;
        CheckAvai(2);
    }
    /// <summary>
    /// Starts a mission run from the mission screen. The camera follower is enabled with leveando
    /// false and switched to Mission, and the mission HUD replaces the quest light.
    /// </summary>
    public void EmpezamosMision()
    {
        MaquinaMision.SetActive(false);
        Estado(false);
        leveando = false;
        Seguimiento.enabled = true;
        Seguimiento.Mision();
        CQuest.SetActive(true);
        LuzQuest.SetActive(false);
    }

    /// <summary>
    /// Shared start of every level run. It saves the incremented run count and resets continues to
    /// 1, then puts the level root and camera back at their Awake positions and swaps in the level
    /// HUD. InstaLv, InstaDeco and InstaTre are hidden first, and ResetLv turns them back on at
    /// their start positions after Seguimiento.ResLv.
    /// </summary>
    void realDale()
    {
        jugados++;
        PlayerPrefs.SetInt("Jugados", jugados);
        Continues = 1;
        leveando = true;
        Seguimiento.enabled = true;
        InstaLv.SetActive(false);
        InstaLv.transform.position = posInstaLv;
        LaCamara.transform.position = posCamera;
        CDeadLv.SetActive(false);
        Estado(false);
        ClvEnd.SetActive(false);
        InstaNorm.SetActive(false);
        CHud.SetActive(false);
        CHudLv.SetActive(true);
        InstaDeco.SetActive(false);
        InstaTre.SetActive(false);
        Seguimiento.ResLv();
        ResetLv();
    }

    /// <summary>
    /// Starts a level with the plain pairing: sudmg 1 and howcoin 1.
    /// </summary>
    public void goDaleNormal()
    {
        AdsGestion.sudmg = 1;
        RotaMonedas.howcoin = 1;
        realDale();
    }

    /// <summary>
    /// Damage variant: sudmg 2 with howcoin 1.
    /// </summary>
    public void goDaleDmg()
    {
        AdsGestion.sudmg = 2;
        RotaMonedas.howcoin = 1;
        realDale();
    }

    /// <summary>
    /// Coin variant: sudmg 1 with howcoin 2.
    /// </summary>
    public void goDaleCoin()
    {
        AdsGestion.sudmg = 1;
        RotaMonedas.howcoin = 2;
        realDale();
    }

    /// <summary>
    /// Counts the level start toward the ad counter. When it reaches zero, an ad is shown only if
    /// Unity Ads is ready. realDale runs straight after the Show call in every case, without
    /// waiting for the ad.
    /// </summary>
    void GoDale()
    {
        GestorREgal.SetActive(false);
        contadorAds--;
        if (contadorAds <= 0)
        {
            ResetCont();
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            realDale();

        } else
        {
            realDale();
        }
    }
    /// <summary>
    /// The saved level is stored as a string. For example, "7" becomes 8 and is written back as "8"
    /// before GoDale starts the run, and "NivelCompleto" reports 8.
    /// </summary>
    public void GodaleNext()
    {
        string Level = PlayerPrefs.GetString("LevelGo");
        int Subido = System.Convert.ToInt32(Level);
        Subido++;
        PlayerPrefs.SetString("LevelGo", Subido.ToString());
        GoDale();

        string eventName = "NivelCompleto";
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("Nivel", Subido);
        Analytics.CustomEvent(eventName, eventData);


    }

    /// <summary>
    /// Shows the fade image and calls PoolManager.RecicleAll. It then puts InstaDeco and InstaTre
    /// at fixed positions and reactivates them with the level root before fading back in.
    /// </summary>
    void ResetLv()
    {
        ImagenFade.SetActive(true);

        PoolManager.RecicleAll();
        InstaDeco.transform.position = new Vector3(-1.14f, 28.63f, -41.6f);
        InstaTre.transform.position = new Vector3(0.92f, 27.59f, -40.8f);
        InstaDeco.SetActive(true);
        InstaTre.SetActive(true);
        InstaLv.SetActive(true);
        StartCoroutine(FadeOutLevelLabel());
    }

    public void StartPvp()
    {
        Estado(false);
    }

    /// <summary>
    /// Level-mode death: opens the level death panel and hides the normal revive panel.
    /// </summary>
    public void LvDead()
    {
        print("hago lvdead");
        CPlay.SetActive(false);
        CHud.SetActive(false);
        CDeadLv.SetActive(true);

        // With two or more continues counted, the ad continue offer for level mode is hidden.
        if (Continues >= 2)
        {
            Contiad.SetActive(false);
        } else
        {
            Contiad.SetActive(true);
        }
        Jugando = false;
        Rvives.SetActive(false);
    }

    /// <summary>
    /// Shows the level-complete panel and stops the play timer.
    /// </summary>
    public void LvEnd()
    {
        ClvEnd.SetActive(true);
        CHud.SetActive(false);
        Jugando = false;

    }

    /// <summary>
    /// Final game over outside level mode. It shows the game-over canvas and checks achievements
    /// against the play time.
    /// </summary>
    public void Dead()
    {
        CPlay.SetActive(false);
        CHud.SetActive(false);
        CGO.SetActive(true);
        Jugando = false;
        Rvives.SetActive(false);

        Logros();
    }

    /// <summary>
    /// First death in a normal run shows the revive panel. Once two continues are counted, the ad
    /// continue button is hidden and the coin button is relabelled RESTART with the restart sprite.
    /// </summary>
    public void FirstDead()
    {
        CHud.SetActive(false);
        Rvives.SetActive(true);
        if (Continues >= 2)
        {
            bCamConti.SetActive(false);
            context.text = Language.Get("RESTART");
            imgConti.sprite = imgrestart;
        }
    }

   
    /// <summary>
    /// Resumes a normal run after a rewarded continue: hides the revive panel, calls
    /// Seguimiento.LesGo and reports "AnunxVida".
    /// </summary>
    public void NewCamiset()
    {
        Rvives.SetActive(false);
        Seguimiento.LesGo();
        comproAds++;
        visualo = true;
        CHud.SetActive(true);

        string eventName = "AnunxVida";
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("ComproAds", comproAds);
        Analytics.CustomEvent(eventName, eventData);
    }


    /// <summary>
    /// Requests the reward through misAds.RewardCami and counts the continue at once. After two
    /// continues it only hides the button.
    /// </summary>
    public void CamiSet()
    {
        if (Continues <2) {
        misAds.RewardCami();
            Continues++;
        }
        else
        {
            bCamConti.SetActive(false);
        }
    }
    /// <summary>
    /// Example: at price 100 with 250 coins, the run resumes with 150 coins left, Continues becomes
    /// 2 and the price becomes 200, so the next call goes to Dead. The check is strictly greater,
    /// so exactly 100 coins is not enough.
    /// </summary>
    public void ContiCoin()
    {
        if (Continues < 2 && Monedero.m_cmonedas>Costo)
        {
            Rvives.SetActive(false);
            Seguimiento.LesGo();
            Monedero.m_cmonedas -= Costo;
            Continues++;
            Costo *= 2;
            context.text = Language.Get("SAVE") + Costo.ToString();
            Jugando = true;
            CHud.SetActive(true);


        }
        else
        {
            Dead();
        }
    }
    /// <summary>
    /// Level-mode continue. It matches the Finished branch of HandleShowResult: the death panel
    /// closes, Seguimiento.LesGoLv resumes and the level HUD returns.
    /// </summary>
    public void siConti()
    {
        CDeadLv.SetActive(false);
        Seguimiento.LesGoLv();
        comproAds++;
        Continues++;
        Jugando = true;
        visualo = true;
        leveando = true;
        Seguimiento.enabled = true;
        CHudLv.SetActive(true);

        string eventName = "AnunxVida";
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("ComproAds", comproAds);
        Analytics.CustomEvent(eventName, eventData);
    }

    /// <summary>
    /// Shows the "rewardedVideo" placement only when it is ready. Otherwise nothing happens and the
    /// death panel stays.
    /// </summary>
    public void ContiLv()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }


    }


    /// <summary>
    /// Only a finished ad resumes the level run. Skipped and failed results only log, leaving the
    /// player on the death panel.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                CDeadLv.SetActive(false);
                Seguimiento.LesGoLv();
                comproAds++;
                Continues++;
                Jugando = true;
                visualo = true;
                leveando = true;
                Seguimiento.enabled = true;
                CHudLv.SetActive(true);


                string eventName = "AnunxVida";
                Dictionary<string, object> eventData = new Dictionary<string, object>();
                eventData.Add("ComproAds", comproAds);
                Analytics.CustomEvent(eventName, eventData);

                break;

            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;

            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    /// <summary>
    /// Enters character selection. It turns the main light off, sets the ambient sky colour and
    /// disables the follower, then swaps LaCamara for CamaSelec and shows the selection objects and
    /// shop canvas.
    /// </summary>
    public void PlaSelec() {

        suLuz.enabled = false;
        title.SetActive(false);
        BoxSelec.SetActive(true);

        CPlay.SetActive(false);
        SwipeAnim.SetActive(true);
        CamaSelec.SetActive(true);
        LighSelec.SetActive(true);
        CuboPlayer.SetActive(true);
        MasterSelec.SetActive(true);
        Jugando = false;
        RenderSettings.ambientSkyColor = Ambdia;
        Seguimiento.enabled = false;
        CCompraS.SetActive(true);
        CHud.SetActive(false);
        SwipeAnim.SetActive(true);

        LaCamara.SetActive(false);
        CamaSelec.SetActive(true);
    }

    /// <summary>
    /// Leaves character selection back to the main menu. It re-enables LaCamara and restores the
    /// light colour that Start saved in elActual.
    /// </summary>
    public void aEscena() {
        StartCoroutine(FadeOutLevelLabel());
        suLuz.enabled = true;
        CSettings.SetActive(false);
        CGO.SetActive(false);
        SwipeAnim.SetActive(false);
        CamaSelec.SetActive(false);
        LighSelec.SetActive(false);
        CuboPlayer.SetActive(false);
        MasterSelec.SetActive(false);
        CPlay.SetActive(true);
        AComprar.SetActive(true);
        LaCamara.SetActive(true);
        title.SetActive(false);
        CCompraS.SetActive(false);
        SwipeAnim.SetActive(false);
        suLuz.color = elActual;
    }


    /// <summary>
    /// Mode 1 is missions and needs LvApto ≥ 10. Mode 2 is hard mode and mode 3 is recording; both
    /// need LvApto ≥ 15. Callers set require to that level first because the refusal message
    /// shows it.
    /// </summary>
    void CheckAvai(int modo)
    {
        LvActivo = PlayerPrefs.GetInt("LvApto");
        // The mission path also disables the insane and record buttons, restarts the weather
        // through CambioMiClima and shows MaquinaMision before any ad.
        if (LvActivo >= 10 && modo == 1 )
        {
            suClima.Restart();
            MisionBoton.SetActive(true);
            MisionBoton.GetComponent<Button>().enabled = true;
            InsaneBoton.GetComponent<Button>().enabled = false;
            toRecord.GetComponent<Button>().enabled = false;
            MaquinaMision.SetActive(true);
            // AQUI VA EL CONTADOR PARA ADS
            contadorAds--;
            if (contadorAds <= 0)
            {
                ResetCont();
                var options = new ShowOptions()
                {
                    resultCallback = result =>
                    {
                        if (result.Equals(ShowResult.Failed))
                        {
                         ShowAvisoQuest();
                        }
                        else if (result.Equals(ShowResult.Skipped))
                        {
                        }else if (result.Equals(ShowResult.Finished))
                        {
                            GoMision();
                        }
                    }
                };

                // A null placement id passes no placement name to Show.
                Advertisement.Show(null, options);

            }
            else
            {
                GoMision();
            }
        } 
        else if (LvActivo >= contadorReset && modo == 2)
        {
            GestorREgal.SetActive(false);
            suClima.Restart();
            InsaneBoton.SetActive(true);
            InsaneBoton.GetComponent<Button>().enabled = true;
            toRecord.GetComponent<Button>().enabled = false;
            leveando = false;
            Seguimiento.enabled = true;
            Estado(false);
            Seguimiento.Insane();
        }
        else if (LvActivo >= contadorReset && modo == 3)
        {

            // Recording only enables the record button and restarts the weather. It does not start
            // a run.
            GestorREgal.SetActive(false);
            toRecord.GetComponent<Button>().enabled = true;
            suClima.Restart();

        }
        else
        {     
                // Refusal, for a level below the threshold or an unmatched mode. It shows the
                // "Required Level" notice with require, disables the three mode buttons and hides
                // the notice after 3 seconds.
                ImagNoPlay.SetActive(true);
                toRecord.GetComponent<Button>().enabled = false;
                InsaneBoton.GetComponent<Button>().enabled = false;
            MisionBoton.GetComponent<Button>().enabled = false;
            aviso.text = "Required Level :\n" + require + " first.";
            StartCoroutine(DisablerCh(3));


            

        }

    }

    /// <summary>
    /// Hides the refusal notice after tiempo seconds of scaled time.
    /// </summary>
    IEnumerator DisablerCh(float tiempo)
    {
        yield return new WaitForSeconds(tiempo);
        ImagNoPlay.SetActive(false);
    }

    /// <summary>
    /// Reloads "PlayFast", so Awake and Start run again. Static counters such as contadorAds and
    /// Rates keep their values.
    /// </summary>
    public void Reset() {
        SceneManager.LoadScene("PlayFast");

    }

    public void Exit() {
        Application.Quit();
    }


    /// <summary>
    /// Toggles pause by setting Time.timeScale to 0 or 1 together with the overlay. Coroutines
    /// waiting on WaitForSeconds stall while paused.
    /// </summary>
    public void Pause() {
        pausado = !pausado;
        if (pausado) {
            ImagenPausa.SetActive(true);
            ImagenPausaB.SetActive(true);
            Time.timeScale = 0;
            siPAusa.enabled = true;

        } else {
            ImagenPausa.SetActive(false);
            ImagenPausaB.SetActive(false);
            Time.timeScale = 1;
            siPAusa.enabled = false;

        }

    }

    /// <summary>
    /// Restores the normal time scale only.
    /// </summary>
    public void Play() {
        Time.timeScale = 1;

    }

    /// <summary>
    /// Play time grows only while Jugando is true, using scaled delta time, so a paused game adds
    /// nothing.
    /// </summary>
    void Update() {
        if (Jugando)
        {
            timejugado += Time.deltaTime;


        }


    }


    /// <summary>
    /// Checks play time against two thresholds. Both can fire in one call: for example, 320 seconds
    /// unlocks the first and second achievement through GameManager.Instance.UnlockAchievement.
    /// </summary>
    void Logros()
    {
        if (timejugado > 30)
        {
            GameManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_1");
        }

        if (timejugado >300)
        {
            GameManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_2");
        }
    }

}
