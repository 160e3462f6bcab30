/*
 * A plain dialog that leaves all building to DialogBase and adds an optional fade-out: while
 * selfDestruct is set, each Update starts a 0.25-second alpha tween to 0 on the dialog object.
 */
using Torravan;
using UnityEngine;

public class NormalDialog : DialogBase
{
    public new class InitParam : DialogBase.InitParam
    {

        /// <summary>
        /// Copies its arguments into a new InitParam; the fade flag is set through
        /// NormalDialog.Create's own selfDestruct argument.
        /// </summary>
        public static new NormalDialog.InitParam Create
            (
                DialogBase.ButtonType buttonType,
                Vector2 size,
                string title,
                string message,
                string buttonLeft,
                string buttonCenter,
                string buttonRight,
                SimpleButtonBase.buttonCallBack callback,
                SimpleButtonBase.buttonCallBack callback2 = null,
                string bodyName = "Normal",
                bool selfDestruct = false,
                GameObject customPrefab = null
                )
        {
            return new InitParam
            {
                buttonType = buttonType,
                size = size,
                title = title,
                message = message,
                buttonLeft = buttonLeft,
                buttonCenter = buttonCenter,
                buttonRight = buttonRight,
                callback = callback,
                callback2 = callback2,
                bodyName = bodyName,
                customPrefab = customPrefab,
            };
        }
    }

    public bool selfDestruct = false;

    /// <summary>
    /// Init runs before selfDestruct is assigned, so building the dialog never sees the flag; the
    /// fade begins on the first Update after it is set.
    /// </summary>
    static public NormalDialog Create(GameObject go, NormalDialog.InitParam initParam, bool selfDestruct = false)
    {
        NormalDialog normalDialog = go.AddComponent<NormalDialog>();
        normalDialog.Init(initParam);
        normalDialog.selfDestruct = selfDestruct;
        return normalDialog;
    }

    public void SetDialogDepth(int depth)
    {
        // Needs a UIPanel on the dialog object built by DialogBase.
        var panel = dialog.GetComponent<UIPanel>();
        panel.depth = depth;
    }

    void Init(NormalDialog.InitParam initParam)
    {
        base.Init(initParam);
    }

    public override void Start()
    {
        base.Start();
    }

    public override void Update()
    {
        base.Update();
        if(selfDestruct)
        {
            TweenAlpha.Begin(dialog, 0.25f, 0f);
        }
    }
}
