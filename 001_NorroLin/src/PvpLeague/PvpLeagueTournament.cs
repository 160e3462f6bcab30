/*
 * Builds a horizontally paged tournament bracket. SetTournament creates one phase widget per round
 * plus a final winner widget in a grid, lays them out, and then scrolls to the current round. The
 * onCenter callback installed here uses the pager and both flick icons to show the centered page.
 * The Recenter at the end of SetTournament can fire that callback, so SetPager and SetFlickIcons
 * belong before it. Page indices come from the grid's cell width, so every widget takes one
 * column.
 */
using UnityEngine;
using System.Collections.Generic;
using FOX3api;
using Torravan;

namespace PvpLeague
{
    public class PvpLeagueTournament : MonoBehaviour
    {
        #region Variables

        [SerializeField]
        private UIPanel m_Panel;

        [SerializeField]
        private UIScrollView m_ScrollView;

        [SerializeField]
        private UITable m_Table;

        [SerializeField]
        private UIGrid m_PhasesGrid;

        #endregion

        #region Member
        private Transform m_FlickIconLeft;

        private Transform m_FlickIconRight;

        private PagerControl m_PagerControl;

        #endregion

        #region Member functions

        /// <summary>
        /// Unity calls Reset when the component is added or reset in the editor. It fills the
        /// serialized fields from this object and from its "Table" and "Table/Phases Grid"
        /// children. If either child is missing, the chained GetComponent call throws.
        /// </summary>
        private void Reset()
        {
            var tr = transform;

            m_Panel = tr.GetComponent<UIPanel>();

            m_ScrollView = tr.GetComponent<UIScrollView>();

            m_Table = tr.FindChild("Table").GetComponent<UITable>();

            m_PhasesGrid = tr.FindChild("Table/Phases Grid").GetComponent<UIGrid>();
        }

        public void SetTournament(int tournamentMatchCount, int maxMatchCount, TournamentPhase currentPhase, Dictionary<TournamentPhase, List<PvpTournamentMatchingData>> tournaments)
        {
            var phaseModel = BundleResource.Load<GameObject>("Prefabs/SceneUI/ScenePvpLeagueTournament/Tournament/Phase/WidgetPhase.prefab");

            // 試合回数分の WidgetPhase を生成
            for (var i = 0; i < tournamentMatchCount; i++)
            {
                var phase = WidgetPvpLeagueTournamentPhase.Create(m_PhasesGrid.gameObject, phaseModel);

                var tournamentPhase = (TournamentPhase)i;

                // The bonus doubles each round: i = 0 gives 2^1 * 100 = 200, i = 1 gives 400 and i
                // = 2 gives 800.
                var bonus = (int)Mathf.Pow(2, (i + 1)) * 100;

                if (tournaments.ContainsKey(tournamentPhase))
                {
                    // この最終結果
                    var matchingDatas = tournaments[tournamentPhase];

                    phase.SetMachingPairs(tournamentPhase, maxMatchCount, matchingDatas, bonus);
                }
                else
                {
                    // A round with no data gets placeholder pairs, halving each round. With 4
                    // rounds, i = 0 gives 2^3 = 8 empty pairs and the last round, i = 3, gives 1.
                    var emptyMatchingCount = (int)Mathf.Pow(2, (tournamentMatchCount - (i + 1)));

                    phase.SetEmptyPairs(tournamentPhase, maxMatchCount, emptyMatchingCount, bonus);
                }
            }

            // 優勝を表す表示
            var finalPhaseModel = BundleResource.Load<GameObject>("Prefabs/SceneUI/ScenePvpLeagueTournament/Tournament/Phase/WidgetFinalPhase.prefab");

            var finalPhase = WidgetPvpLeagueTournamentFinalPhase.Create(m_PhasesGrid.gameObject, finalPhaseModel);

            // The winner slot is always shown empty here.
            finalPhase.SetCompletedWinUser(null);

            m_Table.Reposition();

            m_PhasesGrid.Reposition();

            var localPosition = m_PhasesGrid.transform.localPosition;

            // Only y is zeroed, which keeps the x that SetScrollViewPosition uses as its base.
            m_PhasesGrid.transform.localPosition = new Vector3(localPosition.x, 0, localPosition.z);

            // スライドした時に CenterOnChild 機能を実行して対象が中心に来るようにしておく
            m_ScrollView.centerOnChild.onCenter = (GameObject go) =>
                {
                    // The page is the centered widget's x divided by the cell width, truncated: x
                    // = 600 with cellWidth 300 gives page 2. The page count passed on adds one for
                    // the final widget.
                    var index = (int)(go.transform.localPosition.x / m_PhasesGrid.cellWidth);

                    m_PagerControl.SetPage(index);

                    ModifyFlickIcons(tournamentMatchCount + 1, index);
                };

            var focusIndex = 0;

            // The final round maps to page 3 and ePhase_2 to page 2. Every other phase uses its
            // enum value as the page.
            if (currentPhase == TournamentPhase.ePhase_Final)
            {
                focusIndex = 3;
            }
            else if (currentPhase == TournamentPhase.ePhase_2)
            {
                focusIndex = 2;
            }
            else
            {
                focusIndex = (int)currentPhase;
            }

            SetScrollViewPosition(focusIndex);            
        }

        private void SetScrollViewPosition(int index)
        {
            // The panel moves left by the grid's start x plus index cells, and clipOffset moves by
            // the same amount so the clipped window follows it. Recenter then snaps to the nearest
            // child. For example, grid x 0, cellWidth 300 and index 2 give panel x -600 and
            // clipOffset 600.
            var pVector = m_Panel.transform.localPosition;

            var cVector = m_PhasesGrid.transform.localPosition.x + (m_PhasesGrid.cellWidth * index);

            m_Panel.transform.localPosition = new Vector3(-cVector, pVector.y, pVector.z);

            m_Panel.clipOffset = new Vector2(cVector, 0);

            m_ScrollView.centerOnChild.Recenter();
        }

        public void SetFlickIcons(Transform flickIconLeft, Transform flickIconRight)
        {
            m_FlickIconLeft = flickIconLeft;
            m_FlickIconRight = flickIconRight;
        }

        private void ModifyFlickIcons(int maxCount, int index)
        {
            var isLeft = true;
            var isRight = true;

            // The left icon is hidden on the first page and the right icon on the last. Every page
            // in between shows both.
            if (index == 0)
            {
                isLeft = false;
            }
            else if (index == (maxCount - 1))
            {
                isRight = false;
            }

            m_FlickIconLeft.gameObject.SetActive(isLeft);
            m_FlickIconRight.gameObject.SetActive(isRight);
        }

        public void SetPager(Transform pager, int maxCount, int startIndex)
        {
            // Each call replaces the pager. startIndex sets only the initial page; later pages
            // come from the onCenter callback.
            m_PagerControl = PagerControl.Create(pager.gameObject, 
                                                 new PagerControl.Options() { 
                                                     pageNum = maxCount, 
                                                     startPageNo = startIndex 
                                                 });
        }

        #endregion
    }
}
