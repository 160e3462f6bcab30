/*
 * Manages the uniform colour and player-icon materials of one summary model, which is drawn twice,
 * as an actual copy and a mirrored copy, each with a colour renderer and an icon renderer. Create
 * sets the team side and applies that side's actual and mirror colour materials plus the icon
 * material from MatchSummaryPlayerMaterial; Clear re-applies the same set. SetTexture then points
 * both icon renderers at one cell of the shared capture texture.
 */
using NorroLin;
using UnityEngine;
using Torravan;

namespace NorroLin.MatchSummary
{
    public class SummaryPlayerModel : MonoBehaviour
    {
        const int NGUIActiveHeight = 1280;
        const int TextureSize = 1024;
        const float Tiling = 0.8f;
        const int RowsMaxCount = 6;
        const float OffsetX = 0.125f;
        const float OffsetY = 0.25f;

        [SerializeField]
        Renderer m_ActualColorRenderer;
        [SerializeField]
        Renderer m_ActualTextureRenderer;
        [SerializeField]
        Renderer m_MirrorColorRenderer;
        [SerializeField]
        Renderer m_MirrorTextureRenderer;

        MatchDef.TeamSide m_Side;

        /// <summary>
        /// Tiling of 0.8 on both axes, applied to the icon material each time materials are
        /// applied.
        /// </summary>
        readonly Vector2 TextureTiling = new Vector2(Tiling, Tiling);

        /// <summary>
        /// Reading returns only the actual colour renderer's material. Setting puts one material on
        /// both copies, replacing the separate mirror material chosen in InitMaterials until Clear
        /// restores it.
        /// </summary>
        public Material ColorMaterial
        {
            get {
                return m_ActualColorRenderer.material;
            }

            set {
                m_ActualColorRenderer.material = value;
                m_MirrorColorRenderer.material = value;
            }
        }

        public static SummaryPlayerModel Create(GameObject go, MatchDef.TeamSide side)
        {
            var c = go.GetComponent<SummaryPlayerModel>();

            c.Init(side);

            return c;
        }


        void Init(MatchDef.TeamSide side)
        {
            m_Side = side;
            InitMaterials();
        }

        // 自動アタッチ
        void Reset()
        {
            // Unity calls Reset in the editor when the component is added or reset; it fills the
            // four serialized renderers from fixed child paths under Icon, and a missing child
            // ends in NullReferenceException.
            var t = transform;

            var iconTransform = t.FindChild("Icon");
            var fbxTransform = iconTransform.FindChild("Actual/Bottom/Center/FBX");
            m_ActualColorRenderer = fbxTransform.GetComponent<Renderer>();
            m_ActualTextureRenderer = m_ActualColorRenderer.transform.FindChild("PlayerIcon").GetComponent<Renderer>();
            var fbxMirrorTransform = iconTransform.FindChild("Mirror/Bottom/Center/FBX_mirror");
            m_MirrorColorRenderer = fbxMirrorTransform.GetComponent<Renderer>();
            m_MirrorTextureRenderer = m_MirrorColorRenderer.transform.FindChild("PlayerIcon").GetComponent<Renderer>();
        }

        void InitMaterials()
        {
            var colorMaterial = SingletonMono<MatchSummaryPlayerMaterial>.instance.GetTeamActualColorMaterial(m_Side);
            var mirrorColorMaterial = SingletonMono<MatchSummaryPlayerMaterial>.instance.GetTeamMirrorColorMaterial(m_Side);
            var textureMaterial = SingletonMono<MatchSummaryPlayerMaterial>.instance.GetPlayerIconTextureMaterial();

            SetMaterial(m_ActualColorRenderer, colorMaterial, m_ActualTextureRenderer, textureMaterial);
            SetMaterial(m_MirrorColorRenderer, mirrorColorMaterial, m_MirrorTextureRenderer, textureMaterial);
        }

        public void Clear()
        {
            InitMaterials();
        }

        void SetMaterial(Renderer colorRenderer, Material colorMaterial, Renderer textureRenderer = null, Material textureMaterial = null)
        {
            colorRenderer.material = colorMaterial;

            // The icon renderer is optional; if either icon argument is null, only the colour
            // material is set.
            if (textureRenderer != null && textureMaterial != null)
            {
                textureRenderer.material = textureMaterial;
                textureRenderer.sharedMaterial.SetTextureScale("_MainTex", TextureTiling);
            }
        }

        /// <summary>
        /// テクスチャオフセットによって切り出されるプレイヤーを設定
        /// </summary>
        public void SetTexture(RenderTexture texture, int index)
        {
            // Six cells per row, stepping 0.125 across and 0.25 up. Index 8 on the Opponent side
            // gives x = 2 × 0.125 = 0.25 and y = 1 × 0.25 + 0.5 = 0.75; index 3 on the Player side
            // gives (0.375, 0). These steps equal the creator's 160 and 320 spacing, and the 0.5
            // its 640 gap between user and opponent rows, each divided by NGUIActiveHeight 1280.
            var x = ((index % RowsMaxCount) * OffsetX);
            var y = ((index / RowsMaxCount) * OffsetY);
            if (m_Side == MatchDef.TeamSide.Opponent)
            {
                y += 0.5f;
            }
            var offset = new Vector2(x, y);

            SetTexture(m_ActualTextureRenderer, texture, ref offset);
            SetTexture(m_MirrorTextureRenderer, texture, ref offset);
        }

        void SetTexture(Renderer textureRenderer, RenderTexture texture, ref Vector2 offset)
        {
            // The texture is set on sharedMaterial while the offset goes through material, which
            // Unity keeps per renderer, so each model can show its own cell of the same texture.
            textureRenderer.sharedMaterial.SetTexture("_MainTex", texture);
            textureRenderer.material.SetTextureOffset("_MainTex", offset);
        }
    }
}
