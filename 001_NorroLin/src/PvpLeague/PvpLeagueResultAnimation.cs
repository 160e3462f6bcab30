/*
 * Shows a one-shot league result overlay. Create loads the result prefab, places it under a parent
 * and wires the tap button. The caller then calls PlayVictoryAnimation or PlayLoseAnimation, which
 * fill the labels, load an image and start an animator state. The two play methods share the same
 * steps and differ only in the image path and the state name. Tapping the button destroys the
 * whole overlay, so each instance is used once and the next result needs a new Create.
 */
using UnityEngine;
using Torravan;

namespace PvpLeague
{
    public class PvpLeagueResultAnimation : MonoBehaviour
    {
        [SerializeField]
        private Animator m_Animator;
        [SerializeField]
        [Header("ラベル")]
        private UILabel m_LeagueName;
        [SerializeField]
        private UILabel m_SeasonName;
        [SerializeField]
        private UILabel m_DivisionName;
        [SerializeField]
        private UILabel m_Day;
        [SerializeField]
        private UILabel m_TournamentName;
        [SerializeField]
        private UITexture m_ImageTexture;
        [SerializeField]
        [Header("タップボタン")]
        private Transform m_TapButton;

        /// <summary>
        /// Animator state names passed to Animator.Play; they must match states on layer 0 of the
        /// prefab's controller.
        /// </summary>
        private const string VictoryAnimation = "LeagueResult_Victory";
        private const string LoseAnimation = "LeagueResult_Lose";

        public static PvpLeagueResultAnimation Create(GameObject parent)
        {
            GameObject prefab = BundleResource.Load<GameObject> ("AnimationData/PvpLeague/LeagueResult.prefab");
            GameObject result = NGUITools.AddChild (parent, prefab);
            PvpLeagueResultAnimation resultAnimation = result.GetComponent<PvpLeagueResultAnimation> ();
            // NGUITools.AddChild puts the new instance at the parent's local origin, so the offset
            // authored on the prefab is copied back here.
            resultAnimation.transform.localPosition = prefab.transform.localPosition;
            
            // Init reads the serialized m_TapButton reference the prefab already carries, so it
            // can run straight after instantiation.
            resultAnimation.Init ();
            
            return resultAnimation;
        }
        
        /// <summary>
        /// Unity calls Reset in the editor when the component is added or reset. It fills the
        /// serialized references from fixed child paths, and a missing child makes the following
        /// GetComponent call throw on null.
        /// </summary>
        private void Reset()
        {
            // Rootだから痛くないと思うが、順番変わると変わるので他はやばいよやばいよ
            Transform root = this.transform;
            
            m_Animator = GetComponent<Animator>();
            
            m_TapButton = root.FindChild ("ButtonPanel/Button");
            
            Transform labels = root.FindChild ("Labels");
            m_LeagueName = labels.FindChild ("LeagueName").GetComponent<UILabel> ();
            m_SeasonName = labels.FindChild ("SeasonName").GetComponent<UILabel> ();
            m_DivisionName = labels.FindChild ("DivisionName").GetComponent<UILabel> ();
            m_Day = labels.FindChild ("Day").GetComponent<UILabel> ();
            m_TournamentName = labels.FindChild ("TournamentName").GetComponent<UILabel> ();
            
            m_ImageTexture = root.FindChild ("Image").GetComponent<UITexture> ();
        }
        
        private void Init()
        {
            SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(m_TapButton.gameObject, OnTapButton, null);
        }
        
        public void PlayVictoryAnimation(string leagueName, string seasonName, string divisionName, int day, string tournamentName)
        {
            SetTournamentData (leagueName, seasonName, divisionName, day, tournamentName);
            SetImage ("Init/SingleFiles/PvpLeagueResultImage/Victory_1.png");
            PlayAnimation (VictoryAnimation);
        }
        
        public void PlayLoseAnimation(string leagueName, string seasonName, string divisionName, int day, string tournamentName)
        {
            SetTournamentData (leagueName, seasonName, divisionName, day, tournamentName);
            SetImage ("Init/SingleFiles/PvpLeagueResultImage/Lose_1.png");
            PlayAnimation (LoseAnimation);
        }
        
        private void SetImage(string path)
        {
            m_ImageTexture.mainTexture = BundleResource.Load <Texture2D>(path);
        }
        
        private void SetTournamentData(string leagueName, string seasonName, string divisionName, int day, string tournamentName)
        {
            m_LeagueName.text = leagueName;
            m_SeasonName.text = seasonName;
            m_DivisionName.text = divisionName;
            m_Day.text = day.ToString ();
            m_TournamentName.text = tournamentName;
        }
        
        private void PlayAnimation(string stateName)
        {
            // Layer 0 with normalized time 0 restarts the state from its first frame, even if the
            // animator is already in it.
            m_Animator.Play (stateName, 0, 0.0f);
        }
        
        private void OnTapButton(object param)
        {
            // Destroys the root object rather than the button, so the labels, texture and animator
            // go with it.
            Destroy (this.gameObject);
        }

    }

}
