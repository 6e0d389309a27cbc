/*
 * Sets up and tracks the stops of one delivery run, driven by the level number stored under the
 * PlayerPrefs key "level". Start turns on the markers and gifts for that level. In levels with
 * several stops, Start also switches off the colliders of the later stops, so only the first stop
 * can be reached. When something enters this object's trigger, the object's tag decides which stop
 * it is. That stop raises the shared giftCounter, opens the collider of the next stop, shows the
 * deliver button and hides this marker half a second later. gamePlayManager reads giftCounter when
 * the deliver button is pressed, and its tillParent, stopMovement and stopJoyStick flags feed the
 * joystick lock in FixedUpdate.
 */
using UnityEngine;
    public class Indication : MonoBehaviour{

        public GameObject gift;
        public GameObject cart;
        public GameObject giftParent;
        public GameObject gift2;
        public GameObject joyStick;
        public GameObject deliverButton;
        public GameObject gift3;
        public GameObject destination1;
        public GameObject destination2;
        public GameObject destination3;
        public GameObject destination4;
        public GameObject destination5;
        public GameObject destination6;
        public GameObject destination7;
        public GameObject destination8;
        public GameObject destination9;
        public GameObject destination10;
        public GameObject midDestination5;
        public GameObject midDestination6;
        public GameObject midDestination7;
        public GameObject midDestination72;
        public GameObject midDestination8;
        public GameObject midDestination82;
        public GameObject midDestination9;
        public GameObject midDestination92;
        public GameObject midDestination10;
        public GameObject midDestination102;

public GameObject character1,character2,character3,character4;
public GameObject character51,character52;
public GameObject character61,character62;
public GameObject character71,character72,character73;
public GameObject character81,character82,character83;
public GameObject character91,character92,character93;
public GameObject character101,character102,character103;
/// <summary>
/// Set to true in Start and at each intermediate stop, and set to false at the final stop; this
/// class only writes it.
/// </summary>
public static bool attach;
/// <summary>
/// midActive, midActive2 and endActive mark which stop of a multi-stop level is current: first
/// intermediate, second intermediate, or final.
/// </summary>
public static bool midActive;
public static bool midActive2;
public static bool endActive;
/// <summary>
/// Set to true by gamePlayManager's deliver handler once enough stops are done; only reset here.
/// </summary>
public static bool timeStop;
/// <summary>
/// Counts the stops reached so far in this run. gamePlayManager's deliver handler needs 1 in levels
/// 1 to 4, 2 in levels 5 and 6, and 3 in levels 7 to 10.
/// </summary>
public static int giftCounter;
        /// <summary>
        /// Static fields keep their values across scene reloads, so the shared run state is reset
        /// here every time the scene starts.
        /// </summary>
        void Start(){
            giftCounter=0;
            timeStop = false;        
            attach=true;

            // Levels 1 to 4 have a single destination. If the "level" key is missing, GetInt
            // returns 0, no branch matches, and no marker or gift is switched on.
            if(PlayerPrefs.GetInt("level")==1)
            {
                destination1.SetActive(true);

                gift.SetActive(true);
                gift2.SetActive(false);
            }
            if(PlayerPrefs.GetInt("level")==2)
            {
                destination2.SetActive(true);

                gift.SetActive(false);
                gift2.SetActive(true);
            }
            if(PlayerPrefs.GetInt("level")==3)
            {
                destination3.SetActive(true);

                gift.SetActive(true);
                gift2.SetActive(false);
            }
            if(PlayerPrefs.GetInt("level")==4)
            {
                destination4.SetActive(true);

                gift.SetActive(false);
                gift2.SetActive(true);
            }
            // Levels 5 and 6 have two stops. The final destination's collider is off, so entering
            // it does nothing until the intermediate stop turns it back on.
            if(PlayerPrefs.GetInt("level")==5)
            {
                midActive=true;
                midDestination5.SetActive(true);
                destination5.GetComponent<BoxCollider>().enabled=false;

                gift.SetActive(true);
                gift2.SetActive(true);
            }
            if(PlayerPrefs.GetInt("level")==6)
            {
                midActive=true;
                midDestination6.SetActive(true);
                destination6.GetComponent<BoxCollider>().enabled=false;


                gift.SetActive(true);
                gift2.SetActive(true);
            }

            // Levels 7 to 10 have three stops. Both the second intermediate stop and the final
            // destination start with colliders off and are opened one at a time.
            if(PlayerPrefs.GetInt("level")==7)
            {
                midActive=true;
                midDestination7.SetActive(true);
                midDestination72.GetComponent<BoxCollider>().enabled=false;
                destination7.GetComponent<BoxCollider>().enabled=false;
                

                gift.SetActive(true);
                gift2.SetActive(true);
                gift3.SetActive(true);
            }

            if(PlayerPrefs.GetInt("level")==8)
            {
                midActive=true;
                midDestination8.SetActive(true);
                midDestination82.GetComponent<BoxCollider>().enabled=false;
                destination8.GetComponent<BoxCollider>().enabled=false;
                

                gift.SetActive(true);
                gift2.SetActive(true);
                gift3.SetActive(true);
            }

            if(PlayerPrefs.GetInt("level")==9)
            {
                midActive=true;
                midDestination9.SetActive(true);
                midDestination92.GetComponent<BoxCollider>().enabled=false;
                destination9.GetComponent<BoxCollider>().enabled=false;


                gift.SetActive(true);
                gift2.SetActive(true);
                gift3.SetActive(true);
            }

            if(PlayerPrefs.GetInt("level")==10)
            {
                midActive=true;
                midDestination10.SetActive(true);
                midDestination102.GetComponent<BoxCollider>().enabled=false;
                destination10.GetComponent<BoxCollider>().enabled=false;

                gift.SetActive(true);
                gift2.SetActive(true);
                gift3.SetActive(true);
            }
        }

        /// <summary>
        /// The joystick axes are locked while the deliver button is visible, while a gift animation
        /// runs (stopMovement), while a gift is still held after delivery (tillParent 2), or before
        /// the instructions are dismissed (stopJoyStick). This check is re-evaluated on every
        /// physics step.
        /// </summary>
        void FixedUpdate(){
            if(deliverButton.activeSelf || gamePlayManager.stopMovement ||gamePlayManager.tillParent==2 || gamePlayManager.stopJoyStick ){
                joyStick.GetComponent<EasyJoystick>().enableXaxis=false;
                joyStick.GetComponent<EasyJoystick>().enableYaxis=false;
            }
            else{
                joyStick.GetComponent<EasyJoystick>().enableXaxis=true;
                joyStick.GetComponent<EasyJoystick>().enableYaxis=true;
            }
        }
        /// <summary>
        /// Both animations are requested every frame; the deliver button pulses only while it is
        /// shown.
        /// </summary>
        void Update(){
            if(deliverButton.activeSelf){
                deliverButton.GetComponent<Animation>().Play("deliverButtonAnim");
            }
            
            GetComponent<Animation>().Play("indicationAnim");


        }

        /// <summary>
        /// Any collider entering the trigger counts, because other is never inspected. What happens
        /// depends only on the saved level and this object's own tag, so a tag that doesn't match
        /// the level's stops does nothing.
        /// </summary>
        void OnTriggerEnter(Collider other){
            
            // In levels 1 to 4 only the "end" tag matters. Reaching it sets giftCounter to 1,
            // which is exactly what the deliver handler needs for these levels.
            if(PlayerPrefs.GetInt("level")==1)
            {
            if(gameObject.tag == "end"){
                character1.GetComponent<Animation>().Play("wavehand");
                attach=false;
                 deliverButton.SetActive(true);
                 giftCounter=1;
                // Hides this marker half a second later, which stops it from triggering again.
                Invoke("DeactiveInd",0.5f);


               // The completion flag is saved as a string under a per-level key, separate from the
               // numeric "level" key.
               PlayerPrefs.SetString("level1","completed");

            }
        }

       if(PlayerPrefs.GetInt("level")==2)
        {
            if(gameObject.tag == "end"){
                character2.GetComponent<Animation>().Play("wavehand");
                attach=false;
                 deliverButton.SetActive(true);
                 giftCounter=1;
                Invoke("DeactiveInd",0.5f);
               
                PlayerPrefs.SetString("level2","completed");

            }
        }

            if(PlayerPrefs.GetInt("level")==3)
        {
            if(gameObject.tag == "end"){
                character3.GetComponent<Animation>().Play("wavehand");
                attach=false;
                 deliverButton.SetActive(true);
                 giftCounter=1;
                Invoke("DeactiveInd",0.5f);
               

                PlayerPrefs.SetString("level3","completed");
            }
        }

        if(PlayerPrefs.GetInt("level")==4)
        {
            if(gameObject.tag == "end"){
                attach=false;
                 deliverButton.SetActive(true);
                 giftCounter=1;
                        Invoke("DeactiveInd",0.5f);
                
                PlayerPrefs.SetString("level4","completed");
            }
        }

        // Level 5 trace: the "mid" stop sets giftCounter to 1, turns on destination5's collider,
        // and keeps attach true. The "end" stop then sets giftCounter to 2 and saves the level as
        // completed.
        if(PlayerPrefs.GetInt("level")==5)
        {
            if(gameObject.tag == "mid"){
                giftCounter=1;
                attach=true;
                endActive=true;
                midActive=false;
                destination5.GetComponent<BoxCollider>().enabled=true;
                deliverButton.SetActive(true);
            Invoke("DeactiveInd",0.5f);
            }

            // Reachable only after the mid stop, because Start switched this collider off.
            if(gameObject.tag == "end"){
                giftCounter=2;
                attach=false;
                endActive=false;
                 deliverButton.SetActive(true);
                 Invoke("DeactiveInd",0.5f);
                
                PlayerPrefs.SetString("level5","completed");
            }

        }

        if(PlayerPrefs.GetInt("level")==6)
        {
            if(gameObject.tag == "mid"){
                giftCounter=1;
                attach=true;
                endActive=true;
                midActive=false;
                destination6.GetComponent<BoxCollider>().enabled=true;
                Invoke("DeactiveInd",0.5f);
            deliverButton.SetActive(true);
            }

            // Besides the usual lock in FixedUpdate, the final stop clears the joystick axes
            // directly at the moment of arrival.
            if(gameObject.tag == "end"){
                giftCounter=2;
                attach=false;
                endActive=false;
                joyStick.GetComponent<EasyJoystick>().enableXaxis=false;
                joyStick.GetComponent<EasyJoystick>().enableYaxis=false;
                 deliverButton.SetActive(true);
                 Invoke("DeactiveInd",0.5f);
                
              PlayerPrefs.SetString("level6","completed");
            }

        }

        // Level 7 trace: "mid" sets giftCounter to 1 and opens midDestination72. "mid2" sets it to
        // 2 and opens destination7. "end" sets it to 3, the count the deliver handler requires
        // from level 7 on.
        if(PlayerPrefs.GetInt("level")==7)
        {
            if(gameObject.tag == "mid"){
                giftCounter=1;
                attach=true;
                midActive2=true;
                midActive=false;
                midDestination72.GetComponent<BoxCollider>().enabled=true;
                
                Invoke("DeactiveInd",0.5f);
            deliverButton.SetActive(true);
            }

            // The second intermediate stop hands over from midActive2 to endActive.
            if(gameObject.tag == "mid2"){
                giftCounter=2;
                attach=true;
                endActive=true;
                midActive2=false;
                destination7.GetComponent<BoxCollider>().enabled=true;
                
                Invoke("DeactiveInd",0.5f);
            deliverButton.SetActive(true);
            }

            if(gameObject.tag == "end"){
                giftCounter=3;
                attach=false;
                endActive=false;
                joyStick.GetComponent<EasyJoystick>().enableXaxis=false;
                joyStick.GetComponent<EasyJoystick>().enableYaxis=false;
                 deliverButton.SetActive(true);
                 Invoke("DeactiveInd",0.5f);
                

                PlayerPrefs.SetString("level7","completed");
            }

        }

        // Level 8 follows the same three-stop sequence as level 7, with its own markers.
        if(PlayerPrefs.GetInt("level")==8)
        {
            if(gameObject.tag == "mid"){
                giftCounter=1;
                attach=true;
                midActive2=true;
                midActive=false;
                midDestination82.GetComponent<BoxCollider>().enabled=true;
                
                Invoke("DeactiveInd",0.5f);
            deliverButton.SetActive(true);
            }

            if(gameObject.tag == "mid2"){
                giftCounter=2;
                attach=true;
                endActive=true;
                midActive2=false;
                destination8.GetComponent<BoxCollider>().enabled=true;
                
                Invoke("DeactiveInd",0.5f);
            deliverButton.SetActive(true);
            }

            if(gameObject.tag == "end"){
                giftCounter=3;
                attach=false;
                endActive=false;
                 joyStick.GetComponent<EasyJoystick>().enableXaxis=false;
                joyStick.GetComponent<EasyJoystick>().enableYaxis=false;
                 deliverButton.SetActive(true);
                 Invoke("DeactiveInd",0.5f);
                

                PlayerPrefs.SetString("level8","completed");
            }

        }

        // Level 9 follows the same three-stop sequence, with its own markers.
        if(PlayerPrefs.GetInt("level")==9)
        {
            if(gameObject.tag == "mid"){
                giftCounter=1;
                attach=true;
                midActive2=true;
                midActive=false;
                midDestination92.GetComponent<BoxCollider>().enabled=true;
                
                Invoke("DeactiveInd",0.5f);
            deliverButton.SetActive(true);
            }

            if(gameObject.tag == "mid2"){
                giftCounter=2;
                attach=true;
                endActive=true;
                midActive2=false;
                destination9.GetComponent<BoxCollider>().enabled=true;
                
                Invoke("DeactiveInd",0.5f);
            deliverButton.SetActive(true);
            }

            if(gameObject.tag == "end"){
                giftCounter=3;
                attach=false;
                endActive=false;
                 joyStick.GetComponent<EasyJoystick>().enableXaxis=false;
                joyStick.GetComponent<EasyJoystick>().enableYaxis=false;
                 deliverButton.SetActive(true);
                 Invoke("DeactiveInd",0.5f);
                

                PlayerPrefs.SetString("level9","completed");
            }

        }

        // Level 10 follows the same three-stop sequence, with its own markers.
        if(PlayerPrefs.GetInt("level")==10)
        {
            if(gameObject.tag == "mid"){
                giftCounter=1;
                attach=true;
                midActive2=true;
                midActive=false;
                midDestination102.GetComponent<BoxCollider>().enabled=true;
                
                Invoke("DeactiveInd",0.5f);
            deliverButton.SetActive(true);
            }

            if(gameObject.tag == "mid2"){
                giftCounter=2;
                attach=true;
                endActive=true;
                midActive2=false;
                destination10.GetComponent<BoxCollider>().enabled=true;
                
                Invoke("DeactiveInd",0.5f);
            deliverButton.SetActive(true);
            }

            // Unlike levels 1 to 9, this branch writes no completion string.
            if(gameObject.tag == "end"){
                giftCounter=3;
                attach=false;
                endActive=false;
                 joyStick.GetComponent<EasyJoystick>().enableXaxis=false;
                joyStick.GetComponent<EasyJoystick>().enableYaxis=false;
                 deliverButton.SetActive(true);
                 Invoke("DeactiveInd",0.5f);
            }

        }
        }


        /// <summary>
        /// Setting succeeded makes gamePlayManager.Update show the win panels on its next frame.
        /// </summary>
        void OnSuccess(){
            gamePlayManager.succeeded = true;
        }

        /// <summary>
        /// Invoked 0.5 s after a stop is reached. Disabling the GameObject also stops its Update,
        /// FixedUpdate and trigger callbacks.
        /// </summary>
        void DeactiveInd(){
            gameObject.SetActive(false);
        }
        /// <summary>
        /// Shows the deliver button, which in turn makes FixedUpdate lock the joystick.
        /// </summary>
        void OnDeliverButtonActive(){
            deliverButton.SetActive(true);
        }
    }
