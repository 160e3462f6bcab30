/*
 * Shows a match-up popup with the ball holder's name and, optionally, the defender's name, each on
 * a home or away plate. Create builds the popup from a prefab, and Init leaves it fully hidden.
 * Each Show method picks the plate by side, sets the name and shows its half, which also turns on
 * the root. A half whose name is empty stays hidden. SetVisible toggles only the root, so each
 * half keeps its own active state while the root is hidden and comes back with it.
 */
using UnityEngine;

namespace NorroLin
{
    public class MatchMatchUpPlayersName : MonoBehaviour
    {
        [Header("ボールホルダー")]
        [SerializeField]
        Transform m_HolderParent;

        [SerializeField]
        UISprite m_HolderHomePlate;

        [SerializeField]
        UISprite m_HolderAwayPlate;

        [SerializeField]
        UILabel m_HolderPlayerName;

        [Header("ディフェンダー")]
        [SerializeField]
        Transform m_DefenderParent;

        [SerializeField]
        UISprite m_DefenderHomePlate;

        [SerializeField]
        UISprite m_DefenderAwayPlate;

        [SerializeField]
        UILabel m_DefenderPlayerName;

        /// <summary>
        /// Loads the prefab from the bundle, adds it as an NGUI child of parent and runs Init, so
        /// the caller gets an instance that starts hidden.
        /// </summary>
        public static MatchMatchUpPlayersName Create(GameObject parent)
        {
            GameObject prefab = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneNorroLin/MatchMatchUpPlayersName.prefab");
            GameObject go = NGUITools.AddChild(parent, prefab);
            MatchMatchUpPlayersName instance = go.GetComponent<MatchMatchUpPlayersName>();
            instance.Init();

            return instance;
        }

        /// <summary>
        /// Both halves and the root start inactive, so nothing appears until a Show method gives a
        /// half a name.
        /// </summary>
        void Init()
        {
            m_HolderParent.gameObject.SetActive(false);
            m_DefenderParent.gameObject.SetActive(false);

            gameObject.SetActive(false);
        }

        /// <summary>
        /// Unity calls Reset in the editor when the component is added or reset. It wires every
        /// serialized field by child name: Holder and Defender, each with Plate/Home, Plate/Away
        /// and Name. A missing child leaves a null Transform, and the next lookup on it fails.
        /// </summary>
        void Reset()
        {
            Transform myTransform = transform;

            m_HolderParent = myTransform.FindChild("Holder");
            Transform homePlate = m_HolderParent.FindChild("Plate");
            m_HolderHomePlate = homePlate.FindChild("Home").GetComponent<UISprite>();
            m_HolderAwayPlate = homePlate.FindChild("Away").GetComponent<UISprite>();
            m_HolderPlayerName = m_HolderParent.FindChild("Name").GetComponent<UILabel>();

            m_DefenderParent = myTransform.FindChild("Defender");
            Transform awayPlate = m_DefenderParent.FindChild("Plate");
            m_DefenderHomePlate = awayPlate.FindChild("Home").GetComponent<UISprite>();
            m_DefenderAwayPlate = awayPlate.FindChild("Away").GetComponent<UISprite>();
            m_DefenderPlayerName = m_DefenderParent.FindChild("Name").GetComponent<UILabel>();
        }

        public void ShowBallHolderPlayer(MatchDef.Side side, string playerName)
        {
            // Only one plate is shown: Home for the Home side, Away for any other side value.
            bool isHome = (side == MatchDef.Side.Home);
            m_HolderHomePlate.gameObject.SetActive(isHome);
            m_HolderAwayPlate.gameObject.SetActive(!isHome);

            m_HolderPlayerName.text = playerName;

            // Passing true can still leave the half hidden when playerName is null or empty.
            SetVisibleBallHolder(true);
        }

        /// <summary>
        /// false hides only the holder half and leaves the root and the defender half as they are.
        /// true turns the root on as well.
        /// </summary>
        public void SetVisibleBallHolder(bool visible)
        {
            // テキストに何も入っていない場合は非表示にしておく
            if (string.IsNullOrEmpty(m_HolderPlayerName.text))
            {
                visible = false;
            }

            m_HolderParent.gameObject.SetActive(visible);

            // The root is only ever switched on here. Hiding both halves leaves an active root
            // with nothing in it.
            if (visible == true)
            {
                gameObject.SetActive(true);
            }
        }


        /// <summary>
        /// Same steps as ShowBallHolderPlayer, applied to the defender half.
        /// </summary>
        public void ShowDefenderPlayer(MatchDef.Side side, string playerName)
        {
            bool isHome = (side == MatchDef.Side.Home);
            m_DefenderHomePlate.gameObject.SetActive(isHome);
            m_DefenderAwayPlate.gameObject.SetActive(!isHome);

            m_DefenderPlayerName.text = playerName;

            SetVisibleDefenderPlayer(true);
        }

        public void SetVisibleDefenderPlayer(bool visible)
        {
            // テキストに何も入っていない場合は非表示にしておく
            if (string.IsNullOrEmpty(m_DefenderPlayerName.text))
            {
                visible = false;
            }

            m_DefenderParent.gameObject.SetActive(visible);

            if (visible == true)
            {
                gameObject.SetActive(true);
            }
        }



        /// <summary>
        /// Only the root changes. SetVisible(true) brings back whichever halves were last left
        /// active.
        /// </summary>
        public void SetVisible(bool visible)
        {
            gameObject.SetActive(visible);
        }
    }
}
