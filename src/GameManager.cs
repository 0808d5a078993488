/*
 * Runs the core loop of a side-scrolling battle scene. A trail coroutine advances a distance
 * counter toward Destination, and on arrival it asks the spawner for a boss or map boss. Health,
 * mana, currency and stage numbers live on DataManager.Instance; this class changes them and
 * redraws the HP, MP and top bars. Skills spend mana, lock every skill button briefly and run
 * per-skill cooldowns. Damage passes through defence and can end in death, which stops scrolling
 * and spawning and schedules a restart at the start of the current three-stage group. Timed panels
 * pause by setting Time.timeScale to zero and restore the saved scale when closed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Lanvabex;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Static, so these values survive scene loads. Max HP is always computed as HP*(1+multipleHP),
    /// so HP 200 with multipleHP 0.5 gives 300.
    /// </summary>
    public static Money HP = 200;
    public static int MP = 100;
    public static Money AD = 20;
    public static Money AP = 30;

    /// <summary>
    /// Multipliers are fractions added to 1 where they are used. When damage is taken, defencePoint
    /// is clamped to the range 0 to 0.8.
    /// </summary>
    public static float multipleAD = 0f;
    public static float multipleAP = 0f;
    public static float multipleHP = 0f;
    public static float defencePoint = 0f;
    public static float criticalProbability = 0f;
    public static float criticalAdditionalDamage = 2f;
    public static float killBossHealAmount = 0f;
    public static float goldPoroSpawn = 0f;
    public static float poroSpawn = 0f;
    public static float achieveGoldIncrease = 0f;
    public static float bossDamageIncrease = 0f;
    public static float doubleRuneDropRate = 0f;
    public static float increaseBuffTime = 0f;
    public static float manaRegeneration = 0f;
    public static float stoneCrabSpawn = 0f;
    public static float doubleOrbDropRate = 0f;
    public static float skillCoolTimeDown = 0f;
    public static float decreaseBossHp = 0f;
    public static int skipStageByReborn = 0;
    public static float increaseGoldByStoneCrap = 0f;
    public static float doubleRubyDropRate = 0f;
    public static float increaseGoldByBoss = 0f;
    public static float increaseRubyByReborn = 0f;
    /// <summary>
    /// Stat points granted per three-stage group skipped in StartRiftNextStage.
    /// </summary>
    public static int getStatsAmount = 2;

    /// <summary>
    /// Static death flag. It gates damage handling, mana regen, skills, stage progression and HP
    /// bar redraws. Start, RestartGame and EnterTheMap clear it.
    /// </summary>
    public static bool ahriDie = false;
    /// <summary>
    /// Each frame adds Time.deltaTime to the distance, so 60 means about 60 seconds of scaled game
    /// time per stage.
    /// </summary>
    public float Destination = 60f;

    /// <summary>
    /// Indexed by skill number 0 to 3, matching the cases in SkillEffect. Start writes
    /// skillConsumeMana into consumeMpText by the same index, so that array must be at least as
    /// long as consumeMpText.
    /// </summary>
    public float[] skillCoolTime;
    public int[] skillConsumeMana;
    /// <summary>
    /// Seconds that every skill button stays disabled after any cast.
    /// </summary>
    public float skillLockTime = 1.5f;
    /// <summary>
    /// Base seconds per mana point, later divided by 1+manaRegeneration.
    /// </summary>
    public float manaRegenTime = 0.5f;
    
    [Header("Skill Damage Rate Setting")]    
    public float Q_forwardDamageRate = 0.5f;
    public float Q_backwardDamageRate = 0.75f;
    public float W_DamageRate = 1.0f;
    /// <summary>
    /// Fractions of HP and AP used by the E heal in SkillE.
    /// </summary>
    public float E_healRateByHP = 0.2f;
    public float E_healRateByAP = 0.1f;
    public float R_DamageRate = 1.0f;

    [Header("TopUI")]
    public Text goldText;
    public Text runeText;
    public Text orbText;
    public Text stageLevel;
    public Text nexusLevel;

    [Header("Info")]
    public Image hpBar;
    public Text hpText;
    public Image mpBar;
    public Text mpText;
    public Text[] consumeMpText;

    public RectTransform map_ahri;
    /// <summary>
    /// Progress through the current stage, compared with Destination and reset to 0 whenever a
    /// stage or map run starts.
    /// </summary>
    private float currentDistance;

    public GroundController groundController;
    public BGMove[] bgMoves;
    /// <summary>
    /// Cached from GroundController in Awake, so that RestartGame and EnterTheMap can restore the
    /// speeds after AhriDead sets them to zero.
    /// </summary>
    private float groundSpeed;
    private float fastObjectSpeed;
    private float slowObjectSpeed;
    private Spawner spawner;

    public GameObject skillQ;
    public ParticleSystem skillE;
    /// <summary>
    /// Animator speed of the worn skin at Awake. It is restored after the hit stop and after the R
    /// dash, which change the speed.
    /// </summary>
    private float idleAhriAnimSpeed;

    public Transform skillEndPos;
    public Transform ahriStartPos;

    public Button[] skillButton;
    public Image[] skillCoolTimeImage;
    public Text[] skillCoolTimeText;
    public Animator skillAnimator;

    public RectTransform textCanvasRect;
    /// <summary>
    /// Handle of the running ChangeMapTrail, kept so that death and map entry can stop it.
    /// </summary>
    private Coroutine trailCor;

    public GameObject exitPanel;
    /// <summary>
    /// True while the exit panel is open. tempTimescale holds the scale that was active before that
    /// pause.
    /// </summary>
    private bool escape;
    private float tempTimescale = 1f;

    /// <summary>
    /// One entry per skin. Every access indexes it with DataManager.Instance.currentWearSkinNum.
    /// </summary>
    public ArhiPrefabInfo[] ahriPrefabs;

    /// <summary>
    /// Objects for one skin. The parent is toggled when switching skins, idle and dead are swapped
    /// on death and restart, and one of the deadSprites is picked at random on each death.
    /// </summary>
    [System.Serializable]
    public class ArhiPrefabInfo{
        public GameObject ahriParent;
        public GameObject ahriIdle;
        public GameObject ahriDead;
        public Animator ahriAnimator;
        public GameObject ahriShadow;
        public GameObject skillR;
        public SpriteRenderer eyeSpriteRenderer;
        public SpriteRenderer deadSpriteRenderer;
        public Sprite[] deadSprites;    
    } 
    
    /// <summary>
    /// Index 0 is shown above half HP and index 1 at or below half. DamagedFace picks at random
    /// from index 2 onward, so at least three sprites are needed.
    /// </summary>
    public Sprite[] eyeSprites;

    /// <summary>
    /// Each flag blocks a second copy of its coroutine while one runs, so repeated hits inside the
    /// 0.15 s shake or the 1.5 s face window do not stack.
    /// </summary>
    private bool attackedState;
    private bool attackedFace;

    public GameObject warningImage;
    /// <summary>
    /// Makes the boss warning appear only once per trail run; it is cleared whenever a new run
    /// starts.
    /// </summary>
    private bool warningActive;

    private Color32 headShotColor = new Color32(223,17,17,255);
    private Color32 criticalColor = new Color32(250,114,15,255);

    // BG Sprites
    public SpriteRenderer bgSpriteRenderer;
    public SpriteRenderer[] groundSpriteRenderer;
    public SpriteRenderer[] fastObjectSpriteRenderer;
    public SpriteRenderer[] slowObjectSpriteRenderer;
    /// <summary>
    /// SetBG uses entries 0 to 4 by stage band. SetBGByMap indexes the array by
    /// BGChanger.changeBGFlag, so it must cover every flag value that is used.
    /// </summary>
    public BGSprites[] bgSpriteSet;
    
    /// <summary>
    /// The fast and slow arrays are read with i%2, so each needs at least two sprites.
    /// </summary>
    [System.Serializable]
    public class BGSprites{
        public Sprite bgSprites;
        public Sprite groundSprites;
        public Sprite[] fastObjectSprites;
        public Sprite[] slowObjectSprites;
    }

    public GameObject bgChanger;
    public GameObject mapChanger;

    // Review Panel
    public GameObject reviewPanel;
    /// <summary>
    /// Each panel keeps its own saved timescale, so closing it restores whatever scale was active
    /// when it opened.
    /// </summary>
    private float tempTimescaleForReview = 1f;

    //event OrbPanel
    public GameObject eventOrbPanel;
    private float tempTimescaleForEventOrb = 1f;

    //ahrilitePanel
    public GameObject ahriLitePanel;
    private float tempTimescaleForAhriLite = 1f;

    TutorialManager tutorialManager;
    /// <summary>
    /// Stays false until Start has drawn the bar once. On that first call only, ResetHPBar skips
    /// clamping currentHp to max.
    /// </summary>
    bool firstSetHpBar;
    LanternInfoManager lanternInfoManager;
    public MapInfoManager mapInfoManager;

    /// <summary>
    /// Resolves the worn skin first, caches the three scroll speeds, then finds TutorialManager,
    /// LanternInfoManager and Spawner by object name. If any of these objects is absent,
    /// GetComponent is called on null and throws.
    /// </summary>
    void Awake()
    {
        ChangeAhriSkin();

        groundSpeed = groundController.moveSpeed;
        fastObjectSpeed = groundController.fastObjectSpeed;
        slowObjectSpeed = groundController.slowObjectSpeed;
        tutorialManager = GameObject.Find("TutorialManager").GetComponent<TutorialManager>();
        lanternInfoManager=GameObject.Find("LanternInfoManager").GetComponent<LanternInfoManager>();

        spawner=GameObject.Find("Spawner").GetComponent<Spawner>();
        idleAhriAnimSpeed = ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriAnimator.speed;
    }


    void Start()
    {
        canChangeSkinState = true;
        ahriDie = false;
        for(int i=0; i<consumeMpText.Length; i++){
            consumeMpText[i].text = ""+skillConsumeMana[i];
        }

        // HP and MP are refilled only on the first tutorial or after a reborn. Otherwise the saved
        // currentHp and currentMp carry over.
        if (DataManager.Instance.firstTutorial || (RebornManager.isReborn))
        {
            DataManager.Instance.currentHp=HP*(Money)(1f+multipleHP);
            DataManager.Instance.currentMp=MP;
        }
        // firstSetHpBar is still false here, so a saved HP above the current max is drawn
        // unclamped. Setting it right after makes every later redraw clamp.
        ResetHPBar();
        firstSetHpBar=true;
        ResetManaBar();

        SetText();
        SetNexusLevel();
        SetBG();

        trailCor=StartCoroutine(ChangeMapTrail());
        StartCoroutine(ManaRegen());

        // The current scale becomes the restore value for each pause panel.
        tempTimescale = Time.timeScale;
        tempTimescaleForReview = Time.timeScale;
        tempTimescaleForEventOrb = Time.timeScale;

        // Invoke counts scaled time, so the 10 s delay runs at game speed and is frozen while the
        // game is paused.
        if(!DataManager.Instance.eventOrbPanel){
            Invoke("OpenEventOrbPanel", 10f);
        }
        
    }

    void Update()
    {
        // Legacy Input key name. Each press toggles the exit panel.
        if (Input.GetKeyDown("escape"))
        {
            ExitGameControl();
        }
    }

    /// <summary>
    /// Returns early if the worn skin is already visible. Otherwise it hides every skin parent and
    /// shows only the worn one, so exactly one skin is active afterwards.
    /// </summary>
    public void ChangeAhriSkin(){
        if(ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriParent.activeSelf){
            return;
        }
        for(int i=0;i<ahriPrefabs.Length;i++){
            ahriPrefabs[i].ahriParent.SetActive(false);
        }
        ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriParent.SetActive(true);
    }

    /// <summary>
    /// The first press saves the scale, pauses and shows the panel; the next press restores the
    /// scale and hides it. The flag flips only after the branch has run.
    /// </summary>
    public void ExitGameControl(){
        if(!escape){
            tempTimescale = Time.timeScale;
            Time.timeScale=0;
            exitPanel.SetActive(true);
        }else{
            Time.timeScale=tempTimescale;
            exitPanel.SetActive(false);
        }
        SoundManager.Instance.ClickSound();
        escape = !escape;
    }

    public void ExitGame()
    {
        // Data is saved before quitting so progress is written before the application closes.
        SaveAndLoad.Instance.SaveData();
        Application.Quit();
    }

    /// <summary>
    /// While malphiteOn is set, damage is ignored. Otherwise damage is reduced by the clamped
    /// defence: 100 damage with defencePoint 0.9 is clamped to 0.8 and deals 100*0.2 = 20.
    /// </summary>
    public void AhriTakeDamage(Money damage)
    {
        if(PoroManager.malphiteOn){ return; }
        DataManager.Instance.currentHp-=damage*(Money)(1-Mathf.Clamp(defencePoint, 0f, 0.8f));
        // At zero or below, HP is pinned to 0 and the bar is redrawn before AhriDead sets ahriDie.
        // After that, ResetHPBar returns early, so the final redraw below does nothing on the
        // death path.
        if(DataManager.Instance.currentHp<=0){
            DataManager.Instance.currentHp=0;
            ResetHPBar();
            if(!ahriDie){
                AhriDead();
            }
        }else{
            // A surviving hit starts the hit-stop shake and the hurt face, each only if it is not
            // already running.
            if(!attackedState){
                StartCoroutine(DamagedState());
                attackedState=true;
            }
            if(!attackedFace){
                StartCoroutine(DamagedFace());
                attackedFace=true;
            }
        }
        ResetHPBar();
    }

    /// <summary>
    /// Static flag, false during the hit shake, Q, R and death. Other code can read it to decide
    /// whether a skin swap is allowed.
    /// </summary>
    public static bool canChangeSkinState=true;
    /// <summary>
    /// Freezes the skin's animator and punches the parent 0.3 units left over 0.15 s, then restores
    /// the idle speed. Skin changes are re-enabled only if no death happened during the wait.
    /// </summary>
    IEnumerator DamagedState()
    {
        canChangeSkinState=false;
        ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriAnimator.speed=0;
        ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriParent.transform.DOPunchPosition(Vector3.left*0.3f, 0.15f, 10, 0.5f);
        yield return new WaitForSeconds(0.15f);
        
        ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriAnimator.speed=idleAhriAnimSpeed;
        attackedState=false;
        if(!ahriDie){
            canChangeSkinState=true;
        }
    }

    IEnumerator DamagedFace()
    {
        // Random.Range with int bounds excludes the max, so the index runs from 2 to Length-1.
        ahriPrefabs[DataManager.Instance.currentWearSkinNum].eyeSpriteRenderer.sprite=eyeSprites[Random.Range(2,eyeSprites.Length)];
        yield return new WaitForSeconds(1.5f);
        // After 1.5 s the eye returns to the HP-based normal face.
        CheckHpWithFace();
        attackedFace=false;
    }

    /// <summary>
    /// Takes a text object from the pool and does nothing if none is free, or while malphiteOn is
    /// set. Position is multiplied by 0.9 to 1.1 on x and 0.7 to 1.3 on y, so the scatter grows
    /// with distance from the origin. Critical plus headshot shows red "Head Shot!" in place of the
    /// number, critical alone shows orange, and any other hit shows white.
    /// </summary>
    public void ShowMinionDamageText(Money damage, Vector3 position, bool critical, bool headShot)
    {	
        if(PoroManager.malphiteOn){ return; }
        GameObject temp = ObjectPooler.current.GetPooledText();
        if (temp == null){ return; }

        temp.transform.position = new Vector3(position.x * Random.Range(0.9f, 1.1f), position.y*Random.Range(0.7f, 1.3f) , position.z);  
        temp.transform.rotation = Quaternion.identity;
        temp.GetComponentInChildren<Text>().text=""+damage.ToString();
        if(critical && headShot){
            temp.GetComponentInChildren<Text>().color = headShotColor;
            temp.GetComponentInChildren<Text>().text="Head Shot!";
        }else if(critical && !headShot){
            temp.GetComponentInChildren<Text>().color = criticalColor;
        }else{
            temp.GetComponentInChildren<Text>().color = Color.white;
        }
        temp.SetActive(true);
    }
    
    /// <summary>
    /// Does nothing after death. Once firstSetHpBar is set, it clamps currentHp down to max HP.
    /// Fill is current/max, so 150 of 300 gives 0.5 and text "150/300".
    /// </summary>
    public void ResetHPBar(){
        if(ahriDie){return;}
        if(DataManager.Instance.currentHp>=HP*(Money)(1f+multipleHP)&&firstSetHpBar){
            DataManager.Instance.currentHp=HP*(Money)(1f+multipleHP);
        }
        hpBar.fillAmount=(float)(DataManager.Instance.currentHp/(HP*(Money)(1f+multipleHP)));
        hpText.text=DataManager.Instance.currentHp.ToString()+"/"+(HP*(Money)(1f+multipleHP)).ToString();
    }

    void CheckHpWithFace(){
        // The ratio must be strictly above 0.5 for the calm eye, so exactly half HP already shows
        // eye sprite 1.
        if((float)(DataManager.Instance.currentHp/(HP*(Money)(1f+multipleHP)))>0.5f){
            ahriPrefabs[DataManager.Instance.currentWearSkinNum].eyeSpriteRenderer.sprite = eyeSprites[0];
        }else{
            ahriPrefabs[DataManager.Instance.currentWearSkinNum].eyeSpriteRenderer.sprite = eyeSprites[1];
        }
    }

    public void ResetManaBar(){
        // MP is the mana maximum. Both values are cast to float so the fill is a fraction, not
        // integer division.
        mpBar.fillAmount=(float)DataManager.Instance.currentMp/(float)MP;
        mpText.text=DataManager.Instance.currentMp+"/"+MP;
    }

    /// <summary>
    /// Runs for the scene's lifetime from Start. Each tick adds 1 mana, capped at MP. The wait is
    /// manaRegenTime/(manaRegeneration+1), so 0.5/(1+1) = 0.25 s per point. While dead it keeps
    /// waiting but adds nothing.
    /// </summary>
    IEnumerator ManaRegen()
    {
        while(true){
            if(!ahriDie){
                DataManager.Instance.currentMp+=1;
                if(DataManager.Instance.currentMp>MP){
                    DataManager.Instance.currentMp=MP;
                }
                ResetManaBar();
            }
            yield return new WaitForSeconds(manaRegenTime / (manaRegeneration + 1));
        }
    }

    private static int ahriDeadCount=0;

    /// <summary>
    /// Marks death, swaps the idle view for a random dead sprite, stops the spawner's coroutines
    /// and the trail so no boss spawns, and freezes scrolling by zeroing the ground speeds.
    /// </summary>
    void AhriDead()
    {
        canChangeSkinState=false;
        SoundManager.Instance.AhriDeathSound();
        ahriPrefabs[DataManager.Instance.currentWearSkinNum].deadSpriteRenderer.sprite=ahriPrefabs[DataManager.Instance.currentWearSkinNum].deadSprites[Random.Range(0,ahriPrefabs[DataManager.Instance.currentWearSkinNum].deadSprites.Length)];
        ahriDeadCount+=1;
        ahriDie=true;

        ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriIdle.SetActive(false);
        ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriDead.SetActive(true);
        ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriShadow.SetActive(false);

        spawner.StopAllCoroutines();
        StopCoroutine(trailCor);

        groundController.moveSpeed=0;
        groundController.fastObjectSpeed=0;
        groundController.slowObjectSpeed=0;

        // In map mode, the map exit runs at 3.2 s, before the restart at 4 s, so map state is
        // cleared first. Both delays use scaled time.
        if(MapInfoManager.inMap){
            Invoke("OutMapAndNormalStage", 3.2f);
        }
        Invoke("RestartGame", 4f);
    }


    /// <summary>
    /// Moves the stage back to the first of its three-stage group, clears enemies and poros,
    /// restores scroll speeds, distance, HP and MP, resets the spawner, restarts the trail and
    /// shows the idle skin again.
    /// </summary>
    void RestartGame()
    {   
        canChangeSkinState=true;
        Debug.Log("restartGame");
        warningActive=false;
        ahriDie=false;
        DataManager.Instance.currentStage=ResetStageByTen(DataManager.Instance.currentStage);

        DestroyObjects();
        
        groundController.moveSpeed=groundSpeed;              // Ground
        groundController.fastObjectSpeed=fastObjectSpeed;
        groundController.slowObjectSpeed=slowObjectSpeed;
        currentDistance = 0;
        DataManager.Instance.currentHp=HP*(Money)(1f+multipleHP);
        DataManager.Instance.currentMp=MP;

        SetText();
        ResetHPBar();
        ResetManaBar();


        spawner.ResetSpawner();
        trailCor=StartCoroutine(ChangeMapTrail());

        ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriIdle.SetActive(true);
        ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriDead.SetActive(false);
        ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriShadow.SetActive(true);
        
        CheckHpWithFace();
    }

    /// <summary>
    /// Leaves map mode and counts map exits. Every second exit (count 2, 4, ...) shows a
    /// full-screen AdMob ad. It re-enables both map buttons, fades the music and activates the
    /// background and map changer objects.
    /// </summary>
    void OutMapAndNormalStage()
    {
        BGChanger.changeBGFlag=0;

        MapInfoManager.inMap=false;
        MapInfoManager.enterMapCount++;
        if(MapInfoManager.enterMapCount%2==0){
            AdsManager.Instance.ShowAdmobFullBanner();
        }
        mapInfoManager.mapList[0].button.interactable=true;
        mapInfoManager.mapList[1].button.interactable=true;
        
        SoundManager.Instance.MusicFadeout();
        bgChanger.SetActive(true);
        mapChanger.SetActive(true);

    }


    /// <summary>
    /// Each frame adds deltaTime to the distance and moves the marker. On stages divisible by 3
    /// (e.g. 9), or inside a map, it raises the warning once when fewer than 2.5 units remain,
    /// closed 3 s later. Once the distance passes Destination it requests a normal boss, or a map
    /// boss in map mode.
    /// </summary>
    IEnumerator ChangeMapTrail()
    {
        while(currentDistance<=Destination){
            currentDistance+=Time.deltaTime;

            ResetMapTrail();

            if((DataManager.Instance.currentStage % 3 == 0)||(MapInfoManager.inMap)){     // mini boss
                if((Destination-currentDistance)<2.5f){
                    if(warningActive==false){
                        warningActive=true;
                        warningImage.SetActive(true);
                        Invoke("CloseWarning", 3f);
                    }
                }
            }
            yield return null;
        }
        if(!MapInfoManager.inMap){
            spawner.SpawnBoss();  
        }else{
            spawner.SpawnMapBoss();
        }
    }

    void CloseWarning(){
        warningImage.SetActive(false);
    }

    void ResetMapTrail()
    {
        // The marker spans 250 units. Halfway, at 30 of 60, it sits at x = 125.
        map_ahri.anchoredPosition = new Vector2(currentDistance/Destination*250, 0);
    }

    /// <summary>
    /// Stops during death. Otherwise it advances one stage, refreshes tutorial locks, schedules
    /// panels, redraws the stage and nexus text, starts a background fade on band boundaries, then
    /// starts a new trail run and spawning and updates the lantern soul values and rift text.
    /// </summary>
    void StartNextStage()
    {
        if(ahriDie){     // ahri가 죽으면 Exception.
            return;
        }
        SoundManager.Instance.StageClearSound();
        DataManager.Instance.currentStage++;

        tutorialManager.LanternLockImage();
        tutorialManager.StatsLockImage();
        tutorialManager.MasteryLockImage();
        tutorialManager.MapLockImage();

        // furthestStage only ever grows.
        if(DataManager.Instance.currentStage>=DataManager.Instance.furthestStage){
            DataManager.Instance.furthestStage=DataManager.Instance.currentStage;
        }

        // Scheduled once the furthest stage reaches 6, unless the panel was already shown or its
        // orb was already received. It opens 3 s later.
        if(!DataManager.Instance.ahriLitePanel&&DataManager.Instance.furthestStage>=6&&!DataManager.Instance.getOrbByAhriLite){
            Invoke("OpenAhriLitePanel", 3f);
        }

        // The displayed stage wraps within 1 to 300, so stage 301 shows 1.
        stageLevel.text=""+((DataManager.Instance.currentStage-1)%300+1);
        SetNexusLevel();
        currentDistance=0;

        FadeOutBGChange();

        trailCor=StartCoroutine(ChangeMapTrail());
        spawner.StartSpawning();
        warningActive=false;

        lanternInfoManager.CalculateSoulNum();
        lanternInfoManager.CheckChangeAdditionalSoulBonus();

        mapInfoManager.SetRiftText();

        // Shown only on reaching stage 19 while the review flag is still set, 5 s after the stage
        // starts.
        if((DataManager.Instance.reviewPanel)&&(DataManager.Instance.currentStage==19)){
            Invoke("OpenReviewPanel",5f);
        }
    }

    /// <summary>
    /// Saves the current scale, pauses and shows the panel. The scale is restored when the panel is
    /// closed or accepted.
    /// </summary>
    void OpenReviewPanel(){
        tempTimescaleForReview = Time.timeScale;
        Time.timeScale=0;
        reviewPanel.SetActive(true);
    }

    /// <summary>
    /// Clearing the flag keeps the review panel from being scheduled again.
    /// </summary>
    public void ExitReviewPanel(){
        SoundManager.Instance.ClickSound();
        DataManager.Instance.reviewPanel = false;
        Time.timeScale=tempTimescaleForReview;
        reviewPanel.SetActive(false);
    }

    /// <summary>
    /// Opens the store page through Application.OpenURL, then unpauses and clears the flag just as
    /// declining does.
    /// </summary>
    public void AcceptReview(){
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.FenbeRo.AhriRPG");
        Time.timeScale=tempTimescaleForReview;
        reviewPanel.SetActive(false);
        DataManager.Instance.reviewPanel = false;
        SetText();
    }

    void OpenEventOrbPanel(){
        tempTimescaleForEventOrb = Time.timeScale;
        Time.timeScale=0;
        eventOrbPanel.SetActive(true);
    }

    /// <summary>
    /// Grants 125 orbs. Setting the flag stops Start from scheduling this panel again.
    /// </summary>
    public void AcceptEventOrb(){
        SoundManager.Instance.SuccessSound();
        Time.timeScale=tempTimescaleForEventOrb;
        eventOrbPanel.SetActive(false);
        DataManager.Instance.eventOrbPanel=true;
        DataManager.Instance.currentOrb+=125;
        SetText();

    }

    /// <summary>
    /// The flag is set when the panel opens, not when it is accepted, so it appears at most once
    /// even if dismissed.
    /// </summary>
    void OpenAhriLitePanel(){
        tempTimescaleForAhriLite = Time.timeScale;
        Time.timeScale=0;
        ahriLitePanel.SetActive(true);
        DataManager.Instance.ahriLitePanel=true;
    }

    public void AcceptAhriLite(){
        // Found by object name each call and handed the argument 3.
        GameObject.Find("CreditManager").GetComponent<CreditManager>().ClickInhouseButton(3);
    }

    public void ExitAhriLitePanel(){
        SoundManager.Instance.ClickSound();
        Time.timeScale=tempTimescaleForAhriLite;
        ahriLitePanel.SetActive(false);
    }




    void SetNexusLevel()
    {
        // Integer division: stages 1 to 300 give level 1, and stage 301 gives 2.
        DataManager.Instance.currentNexusLevel=((DataManager.Instance.currentStage-1)/300)+1;
        nexusLevel.text=""+DataManager.Instance.currentNexusLevel;
    }


    public void SetText()
    {
        goldText.text=""+DataManager.Instance.currentGold.ToString();
        runeText.text=""+DataManager.Instance.currentRuby;
        orbText.text=""+DataManager.Instance.currentOrb;
        stageLevel.text=""+((DataManager.Instance.currentStage-1)%300+1);
    }


    /// <summary>
    /// Gold is credited only after the delay. 100 gold with achieveGoldIncrease 0.5 adds 150.
    /// </summary>
    public void EarnGold(Money gold, float timer)
    {
        StartCoroutine(TimerEarnGold(gold,timer));
    }

    IEnumerator TimerEarnGold(Money gold, float timer)
    {
        yield return new WaitForSeconds(timer);
        DataManager.Instance.currentGold+=gold*(Money)(1f+achieveGoldIncrease);
        SetText();
    }


    /// <summary>
    /// Rejected with an error sound if mana is short, malphiteOn is set or the character is dead.
    /// Otherwise it pays mana, plays the effect, sets the animator Lock, fills the cooldown image,
    /// disables every skill button and starts the unlock and cooldown coroutines. A 10 s cooldown
    /// with skillCoolTimeDown 0.2 lasts 8 s.
    /// </summary>
    public void UseSkill(int skillNum)
    {
        if(DataManager.Instance.currentMp<skillConsumeMana[skillNum] || PoroManager.malphiteOn || ahriDie){ 
            SoundManager.Instance.ErrorSound();
            return;
        }

        DataManager.Instance.currentMp-=skillConsumeMana[skillNum];
        ResetManaBar();

        SkillEffect(skillNum);
        skillAnimator.SetBool("Lock",true);
        skillCoolTimeImage[skillNum].fillAmount=1;

        for(int i=0;i<skillButton.Length;i++){
            skillButton[i].interactable=false;
        }
        // The enabled cooldown text is what UnlockSkillButton and skillCoolTimer use to tell that
        // this skill is still cooling.
        skillCoolTimeText[skillNum].enabled=true;
        StartCoroutine(UnlockSkillButton(skillNum));
        StartCoroutine(skillCoolTimer(skillCoolTime[skillNum]*(1-skillCoolTimeDown), skillNum));
    }


    /// <summary>
    /// After skillLockTime it clears the animator Lock, waits 0.2 s more, then reopens buttons.
    /// </summary>
    IEnumerator UnlockSkillButton(int skillNum)
    {
        yield return new WaitForSeconds(skillLockTime);
        skillAnimator.SetBool("Lock",false);
        yield return new WaitForSeconds(0.2f);        // aninmator lock 풀리기까지 약간의 간격이 필요함.
        for(int i=0;i<skillButton.Length;i++){
            // A button reopens only if its own cooldown text is hidden, that is, its cooldown has
            // already ended; the skill just cast too, when its cooldown ended under the lock.
            if(!skillCoolTimeText[i].enabled){
                skillButton[i].interactable=true;
            }
        }
    }

    /// <summary>
    /// Counts down in scaled time, clamped at 0, drawing fill as remaining/total and text with one
    /// decimal. At the end it reopens its own button only if the global lock has already cleared,
    /// then hides its text. With a zero cooldown the loop is skipped.
    /// </summary>
    IEnumerator skillCoolTimer(float timer, int skillNum)
    {
        float coolTime=timer;
        while(timer>0){
            timer-=Time.deltaTime;
            if(timer<0){
                timer=0;
            }
            skillCoolTimeImage[skillNum].fillAmount=timer/coolTime;
            skillCoolTimeText[skillNum].text=""+(timer.ToString("0.0"));
            yield return null;
        }
        if(!skillAnimator.GetBool("Lock")){
            skillButton[skillNum].interactable=true;
        }
        skillCoolTimeText[skillNum].enabled=false;

    }

    private void SkillEffect(int skillNum)
    {
        // Numbers outside 0 to 3 reach default and produce no effect.
        switch (skillNum)
        {
            case 0:
                SoundManager.Instance.Q_ForwardSound();
                canChangeSkinState=false;
                ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriAnimator.SetTrigger("Q");
                skillQ.SetActive(true);
                break;
            case 1:
                // W count is 3 plus 2*skinLevel[8] with moreFoxfire. With produce15Foxfire, a 20%
                // roll instead gives 3+10*skinLevel[7]+bonus at 0.08 s spacing. With levels 1 and
                // 2, that is 17 foxfires instead of 7.
                int temp=0;
                if(SkinInfoManager.moreFoxfire){
                    temp=2*DataManager.Instance.skinLevel[8];
                }else{
                    temp=0;
                }
                if(SkinInfoManager.produce15Foxfire && Random.Range(0f,100f) < 20){
                    StartCoroutine(SkillWControl(3+10*DataManager.Instance.skinLevel[7]+temp,0.08f));
                }else{
                    StartCoroutine(SkillWControl(3+temp,0.16f));
                }
                break;
            case 2:
                SkillE();
                break;
            case 3:
                // R shows the skill object, doubles animation speed and dashes to skillEndPos over
                // 1 s. It then hides the object, restores speed and returns over 1 s; skin changes
                // reopen only when the return finishes.
                SoundManager.Instance.R_Sound();
                canChangeSkinState=false;
                ahriPrefabs[DataManager.Instance.currentWearSkinNum].skillR.SetActive(true);
                ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriAnimator.speed=idleAhriAnimSpeed*2;

                ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriParent.transform.DOMove(skillEndPos.position,1.0f).SetEase(Ease.OutCirc).OnComplete(()=>{
                    ahriPrefabs[DataManager.Instance.currentWearSkinNum].skillR.SetActive(false);
                    ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriAnimator.speed=idleAhriAnimSpeed;
                    ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriParent.transform.DOMove(ahriStartPos.position,1.0f).SetEase(Ease.OutCirc).OnComplete(()=>{
                        canChangeSkinState=true;
                    });
                });
                break;
            default:
                
                break;
        }
    }

    /// <summary>
    /// Orbs are credited at once; only the text update waits.
    /// </summary>
    public void GetOrb(int orbNum, float waitTime)
    {
        DataManager.Instance.currentOrb+=orbNum;
        StartCoroutine(GetOrbResetText(waitTime));
    }

    IEnumerator GetOrbResetText(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        SetText();
    }


    /// <summary>
    /// Spawns num foxfires one at a time with a sound, waiting timer seconds after each.
    /// </summary>
    IEnumerator SkillWControl(int num, float timer)
    {
        for(int i=0;i<num;i++){
            SpawnW();
            SoundManager.Instance.W_Sound();
            yield return new WaitForSeconds(timer);
        }
    }

    void SpawnW()
    {
        // Returns without spawning when the pool has no free foxfire.
        GameObject temp = ObjectPooler.current.GetPooledFoxfire();
        if (temp == null){ return; }
        temp.transform.rotation=Quaternion.identity;
        temp.SetActive(true);
    }

    /// <summary>
    /// Restarts the particle effect and heals HP*rate*(1+multipleHP) plus AP*rate*(1+multipleAP),
    /// capped at max HP. With HP 200, AP 30 and no multipliers, that is 40+3 = 43. With
    /// healAmountIncrease, each skinLevel[5] adds 0.03 to the HP rate, so level 2 gives 52+3 = 55.
    /// </summary>
    void SkillE()
    {
        skillE.Stop();
        skillE.Play();
        SoundManager.Instance.E_Sound();
        
        if(!SkinInfoManager.healAmountIncrease){
            DataManager.Instance.currentHp+=((HP*(Money)E_healRateByHP)*(Money)(1f+multipleHP))+((AP*(Money)E_healRateByAP)*(Money)(1f+multipleAP));
            if(DataManager.Instance.currentHp>=HP*(Money)(1f+multipleHP)){
                DataManager.Instance.currentHp=HP*(Money)(1f+multipleHP);
            }
        }else{
            DataManager.Instance.currentHp+=((HP*(Money)(E_healRateByHP+0.03f*DataManager.Instance.skinLevel[5]))*(Money)(1f+multipleHP))+((AP*(Money)E_healRateByAP)*(Money)(1f+multipleAP));
            if(DataManager.Instance.currentHp>=HP*(Money)(1f+multipleHP)){
                DataManager.Instance.currentHp=HP*(Money)(1f+multipleHP);
            }
        }
        CheckHpWithFace();
        ResetHPBar();
    }

    /// <summary>
    /// Integer division rounds down to the first stage of a three-stage group: 9 gives 7, 7 gives
    /// 7, and 1 gives 1.
    /// </summary>
    int ResetStageByTen(int stageLevel)
    {
        stageLevel=(int)(stageLevel-1)/3;
        stageLevel=stageLevel*3+1;
        return stageLevel;
    }

    /// <summary>
    /// (stage-1)%45 splits every 45 stages into five 9-stage bands, each with its own sprite set.
    /// Bands 0 and 2 share BGM 0; bands 1, 3 and 4 use BGM 1, 2 and 3. Stage 10 gives 9, which
    /// selects set 1.
    /// </summary>
    void SetBG(){

        if(((DataManager.Instance.currentStage-1)%45<9)){
            
            SoundManager.Instance.StartNewBGM(0);

            bgSpriteRenderer.sprite = bgSpriteSet[0].bgSprites;
            for(int i=0;i<groundSpriteRenderer.Length;i++){
                groundSpriteRenderer[i].sprite = bgSpriteSet[0].groundSprites;
            }
            for(int i=0;i<fastObjectSpriteRenderer.Length;i++){
                fastObjectSpriteRenderer[i].sprite = bgSpriteSet[0].fastObjectSprites[i%2];
            }
            for(int i=0;i<slowObjectSpriteRenderer.Length;i++){
                slowObjectSpriteRenderer[i].sprite = bgSpriteSet[0].slowObjectSprites[i%2];
            }

        }else if(((DataManager.Instance.currentStage-1)%45>=9) && ((DataManager.Instance.currentStage-1)%45<18)){


            SoundManager.Instance.StartNewBGM(1);

            bgSpriteRenderer.sprite = bgSpriteSet[1].bgSprites;
            for(int i=0;i<groundSpriteRenderer.Length;i++){
                groundSpriteRenderer[i].sprite = bgSpriteSet[1].groundSprites;
            }
            for(int i=0;i<fastObjectSpriteRenderer.Length;i++){
                fastObjectSpriteRenderer[i].sprite = bgSpriteSet[1].fastObjectSprites[i%2];
            }
            for(int i=0;i<slowObjectSpriteRenderer.Length;i++){
                slowObjectSpriteRenderer[i].sprite = bgSpriteSet[1].slowObjectSprites[i%2];
            }
        }else if(((DataManager.Instance.currentStage-1)%45>=18) && ((DataManager.Instance.currentStage-1)%45<27)){
            
            SoundManager.Instance.StartNewBGM(0);

            bgSpriteRenderer.sprite = bgSpriteSet[2].bgSprites;
            for(int i=0;i<groundSpriteRenderer.Length;i++){
                groundSpriteRenderer[i].sprite = bgSpriteSet[2].groundSprites;
            }
            for(int i=0;i<fastObjectSpriteRenderer.Length;i++){
                fastObjectSpriteRenderer[i].sprite = bgSpriteSet[2].fastObjectSprites[i%2];
            }
            for(int i=0;i<slowObjectSpriteRenderer.Length;i++){
                slowObjectSpriteRenderer[i].sprite = bgSpriteSet[2].slowObjectSprites[i%2];
            }
        }else if(((DataManager.Instance.currentStage-1)%45>=27) && ((DataManager.Instance.currentStage-1)%45<36)){
            
            SoundManager.Instance.StartNewBGM(2);

            bgSpriteRenderer.sprite = bgSpriteSet[3].bgSprites;
            for(int i=0;i<groundSpriteRenderer.Length;i++){
                groundSpriteRenderer[i].sprite = bgSpriteSet[3].groundSprites;
            }
            for(int i=0;i<fastObjectSpriteRenderer.Length;i++){
                fastObjectSpriteRenderer[i].sprite = bgSpriteSet[3].fastObjectSprites[i%2];
            }
            for(int i=0;i<slowObjectSpriteRenderer.Length;i++){
                slowObjectSpriteRenderer[i].sprite = bgSpriteSet[3].slowObjectSprites[i%2];
            }
        }else if(((DataManager.Instance.currentStage-1)%45>=36) && ((DataManager.Instance.currentStage-1)%45<45)){
            
            SoundManager.Instance.StartNewBGM(3);

            bgSpriteRenderer.sprite = bgSpriteSet[4].bgSprites;
            for(int i=0;i<groundSpriteRenderer.Length;i++){
                groundSpriteRenderer[i].sprite = bgSpriteSet[4].groundSprites;
            }
            for(int i=0;i<fastObjectSpriteRenderer.Length;i++){
                fastObjectSpriteRenderer[i].sprite = bgSpriteSet[4].fastObjectSprites[i%2];
            }
            for(int i=0;i<slowObjectSpriteRenderer.Length;i++){
                slowObjectSpriteRenderer[i].sprite = bgSpriteSet[4].slowObjectSprites[i%2];
            }
        }


        
    }

    /// <summary>
    /// Fades only when the stage has just entered a band, i.e. (stage-1)%45 is 0, 9, 18, 27 or 36,
    /// as at stage 10 or 46.
    /// </summary>
    void FadeOutBGChange()
    {
        BGChanger.changeBGFlag=0;
        
        if(((DataManager.Instance.currentStage-1)%45==9)||((DataManager.Instance.currentStage-1)%45==18)||((DataManager.Instance.currentStage-1)%45==27)||((DataManager.Instance.currentStage-1)%45==36)||((DataManager.Instance.currentStage-1)%45==0)){
            SoundManager.Instance.MusicFadeout();
            bgChanger.SetActive(true);
        }
    }

    /// <summary>
    /// Same fade as a band change, but also activates the map changer.
    /// </summary>
    public void FadeOutBGByMap()
    {
        SoundManager.Instance.MusicFadeout();
        bgChanger.SetActive(true);
        mapChanger.SetActive(true);
    }

    /// <summary>
    /// Plays map music (BGM 4) and applies the sprite set chosen by BGChanger.changeBGFlag. The
    /// null check covers only a null entry, not an index outside the array.
    /// </summary>
    public void SetBGByMap()
    {
        SoundManager.Instance.StartNewBGM(4);
        if(bgSpriteSet[BGChanger.changeBGFlag]==null){return;}
        bgSpriteRenderer.sprite = bgSpriteSet[BGChanger.changeBGFlag].bgSprites;
        for(int i=0;i<groundSpriteRenderer.Length;i++){
            groundSpriteRenderer[i].sprite = bgSpriteSet[BGChanger.changeBGFlag].groundSprites;
        }
        for(int i=0;i<fastObjectSpriteRenderer.Length;i++){
            fastObjectSpriteRenderer[i].sprite = bgSpriteSet[BGChanger.changeBGFlag].fastObjectSprites[i%2];
        }
        for(int i=0;i<slowObjectSpriteRenderer.Length;i++){
            slowObjectSpriteRenderer[i].sprite = bgSpriteSet[BGChanger.changeBGFlag].slowObjectSprites[i%2];
        }

    }

    /// <summary>
    /// Every EnemyParent object must carry a MinionController. Non-boss enemies are deactivated so
    /// they can be reused, while bosses and every Poro are destroyed.
    /// </summary>
    void DestroyObjects()
    {
        GameObject[] objs=GameObject.FindGameObjectsWithTag("EnemyParent");
        for(int i=0;i<objs.Length;i++){
            if(!(objs[i].GetComponent<MinionController>().boss)){
                objs[i].SetActive(false);
            }else{
                Destroy(objs[i]);
            }
        }
        GameObject[] poroObjs=GameObject.FindGameObjectsWithTag("Poro");
        if(poroObjs!=null){
            for(int i=0;i<poroObjs.Length;i++){
                Destroy(poroObjs[i]);
            }
        }
    }

    /// <summary>
    /// Performs the same reset as RestartGame but keeps the stage. It then starts the map spawn and
    /// replaces the running trail with a fresh one.
    /// </summary>
    public void EnterTheMap(){
        canChangeSkinState=true;

        warningActive=false;

        ahriDie=false;

        DestroyObjects();

        groundController.moveSpeed=groundSpeed;              // Ground
        groundController.fastObjectSpeed=fastObjectSpeed;
        groundController.slowObjectSpeed=slowObjectSpeed;
        currentDistance = 0;
        DataManager.Instance.currentHp=HP*(Money)(1f+multipleHP);
        DataManager.Instance.currentMp=MP;

        SetText();
        ResetHPBar();
        ResetManaBar();

        spawner.SpawnMapSpawn();

        StopCoroutine(trailCor);
        trailCor=StartCoroutine(ChangeMapTrail());

        ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriIdle.SetActive(true);
        ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriDead.SetActive(false);
        ahriPrefabs[DataManager.Instance.currentWearSkinNum].ahriShadow.SetActive(true);
        
        CheckHpWithFace();
    }

    /// <summary>
    /// Jumps to the stage after the next multiple of 30 and grants stats for each three-stage group
    /// passed. From stage 35 the target is 60, so (60-35)/3+1 = 9 groups times 2 gives 18 stats,
    /// and the new stage is 61. It then restarts the trail and spawning and leaves map mode.
    /// </summary>
    void StartRiftNextStage()
    {
        if(ahriDie){     // ahri가 죽으면 Exception.
            return;
        }
        SoundManager.Instance.StageClearSound();
        
        DataManager.Instance.stats+=(((DataManager.Instance.currentStage/30+1)*30-DataManager.Instance.currentStage)/3+1)*getStatsAmount;
        DataManager.Instance.currentStage=(DataManager.Instance.currentStage/30+1)*30+1;
        if(DataManager.Instance.currentStage>=DataManager.Instance.furthestStage){
            DataManager.Instance.furthestStage=DataManager.Instance.currentStage;
        }
        stageLevel.text=""+((DataManager.Instance.currentStage-1)%300+1);
        SetNexusLevel();
        currentDistance=0;

        trailCor=StartCoroutine(ChangeMapTrail());
        spawner.StartSpawning();
        warningActive=false;

        
        mapInfoManager.SetRiftText();

        mapInfoManager.mapList[0].button.interactable=true;
        mapInfoManager.mapList[1].button.interactable=true;
    
        lanternInfoManager.CalculateSoulNum();
        lanternInfoManager.CheckChangeAdditionalSoulBonus();

        OutMapAndNormalStage();
    }

    /// <summary>
    /// Keeps the stage number. It restarts the trail and spawning, re-enables both map buttons and
    /// leaves map mode.
    /// </summary>
    void ClearMapAndStartNormalStage()
    {
        if(ahriDie){                    // ahri가 죽으면 Exception.
            return;
        }
        if(BGChanger.changeBGFlag==6){  // 마지막 맵(orb+1)
            DataManager.Instance.orbMapLevel++;
        }
        mapInfoManager.SetRiftText();
        mapInfoManager.mapList[0].button.interactable=true;
        mapInfoManager.mapList[1].button.interactable=true;

        SoundManager.Instance.StageClearSound();
        currentDistance=0;
        trailCor=StartCoroutine(ChangeMapTrail());
        spawner.StartSpawning();
        warningActive=false;

        OutMapAndNormalStage();
    }

    /// <summary>
    /// These set the global scale directly; it is also the value each pause panel saves and
    /// restores.
    /// </summary>
    public void TestSpeedUpx1(){
        Time.timeScale = 1;
    }

    public void TestSpeedUpx5(){
        Time.timeScale = 5;
    }

    public void TestSpeedUpx10(){
        Time.timeScale = 10;
    }
}
