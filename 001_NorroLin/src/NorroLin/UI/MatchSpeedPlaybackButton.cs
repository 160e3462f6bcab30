/*
 * Drives a button that cycles the match playback speed through MatchProxy.MatchPlaySpeeds and
 * updates its own look to match. Create takes the component already on the given object, stores
 * the starting index and the callback, and registers OnClick. Each click advances the index,
 * wrapping to 0 after the last speed, updates the display and reports the new index. The display
 * tints three sprites with a color chosen per index, picks the speed sprite by name, and shows a
 * row of indicators in which every slot up to the index shows an arrow and every later slot shows
 * a hyphen.
 */
using System;
using Torravan;
using UnityEngine;

namespace NorroLin.UI
{
    public class MatchSpeedPlaybackButton : MonoBehaviour
    {
        /// <summary>
        /// The integer speed is appended to this prefix, so a speed of 2 selects the sprite
        /// MatchSummary_Speedx2. SetStatus casts the speed to int, so a fractional speed loses its
        /// fraction in the name.
        /// </summary>
        private const string SpeedSpriteNamePrefix = "MatchSummary_Speedx";

        [SerializeField]
        private UISprite m_PlayIcon;

        [SerializeField]
        private UISprite m_SpeedXIcon;

        [SerializeField]
        private UISprite m_SpeedCoefficient;

        [SerializeField]
        private UISprite[] m_IndicatorHyphens;

        [SerializeField]
        private UISprite[] m_IndicatorArrows;

        /// <summary>
        /// Indexed by speed index, so it needs at least as many entries as MatchPlaySpeeds. Reset
        /// fills in three entries.
        /// </summary>
        [SerializeField]
        private Color[] m_Colors;

        private int m_SpeedIndex;
        private Action<int> m_ClickedCallback;        

        public static MatchSpeedPlaybackButton Create(GameObject go, int speedIndex, Action<int> clickCallback)
        {
            var component = go.GetComponent<MatchSpeedPlaybackButton>();
            component.Init(speedIndex, clickCallback);

            return component;
        }

        void Init(int speedIndex, Action<int> clickCallback)
        {
            this.m_SpeedIndex = speedIndex;
            this.m_ClickedCallback = clickCallback;

            SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(this.gameObject, OnClick);

            SetStatus(speedIndex);
        }

        /// <summary>
        /// Unity calls Reset in the editor when the component is added or reset. It wires the
        /// fields by child name and sizes each indicator array by its container's child count, so
        /// those children must be named SpeedIcon01_1, SpeedIcon01_2 and so on, or SpeedIcon02_1,
        /// SpeedIcon02_2 and so on.
        /// </summary>
        void Reset()
        {
            var local = this.transform;

            m_PlayIcon = local.FindChild("IconPlay").GetComponent<UISprite>();
            m_SpeedXIcon = local.FindChild("Speedx").GetComponent<UISprite>();
            m_SpeedCoefficient = local.FindChild("SpeedCoefficient").GetComponent<UISprite>();

            var indicator = local.FindChild("Indicator");
            var hyphens = indicator.FindChild("Hyphens");
            m_IndicatorHyphens = new UISprite[hyphens.childCount];
            for (int i = 0, max = hyphens.childCount; i < max; i++)
            {
                m_IndicatorHyphens[i] = hyphens.FindChild("SpeedIcon01_" + (i + 1).ToString()).GetComponent<UISprite>();
            }

            var arrows = indicator.FindChild("Arrows");
            m_IndicatorArrows = new UISprite[arrows.childCount];
            for (int i = 0, max = arrows.childCount; i < max; i++)
            {
                m_IndicatorArrows[i] = arrows.FindChild("SpeedIcon02_" + (i + 1).ToString()).GetComponent<UISprite>();
            }

            m_Colors = new Color[]
            {
                Color.white,
                Color.white,
                new Color32(246, 208, 51, 255)
            };
        }

        void OnClick(object param)
        {
            m_SpeedIndex++;
            // For example, with three speeds, index 2 becomes 3, which is not below the length of
            // 3, so it wraps to 0.
            if (MatchProxy.MatchPlaySpeeds.Length <= m_SpeedIndex)
            {
                m_SpeedIndex = 0;
            }

            SetStatus(m_SpeedIndex);

            if (m_ClickedCallback != null)
            {
                m_ClickedCallback(m_SpeedIndex);
            }
        }

        private void SetStatus(int speedIndex)
        {
            var speed = MatchProxy.MatchPlaySpeeds[speedIndex];

            ModifyLabel((int)speed);

            ModifyLabelColor(speedIndex);

            ModifyIndicators(speedIndex);
        }

        private void ModifyLabel(int speed)
        {
            m_SpeedCoefficient.spriteName = SpeedSpriteNamePrefix + speed.ToString();           
        }

        private void ModifyLabelColor(int speedIndex)
        {
            Color color = m_Colors[speedIndex];

            m_PlayIcon.color = color;
            m_SpeedXIcon.color = color;
            m_SpeedCoefficient.color = color;
        }

        /// <summary>
        /// With three slots, index 1 turns on arrows 0 and 1 and hyphen 2. Both loops index the
        /// hyphen array by the arrow count, so the hyphen array must be at least as long.
        /// speedIndex must also stay below the arrow count.
        /// </summary>
        private void ModifyIndicators(int speedIndex)
        {
            int i = 0;
            for (; i <= speedIndex; i++)
            {
                m_IndicatorArrows[i].gameObject.SetActive(true);
                m_IndicatorHyphens[i].gameObject.SetActive(false);
            }

            for (int max = m_IndicatorArrows.Length; i < max; i++)
            {
                m_IndicatorArrows[i].gameObject.SetActive(false);
                m_IndicatorHyphens[i].gameObject.SetActive(true);
            }
        }
    }
}
