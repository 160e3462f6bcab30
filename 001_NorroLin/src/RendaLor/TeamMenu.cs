/*
 * Drives the team tab of the home menu. Awake wires three buttons, found by name under
 * MenuTeamPanel, to OnButtonPanel, which sends SceneHome to the deck, head coach task or player
 * task screen. Setup first draws the deck being edited (stats pentagon, formation name, deck name
 * and formation thumbnail) and then fills the head coach labels from KadaiProxy.
 */
using UnityEngine;
using System.Collections.Generic;
using Torravan;
using FOX3api;

namespace RendaLor
{
  public class TeamMenu : GameMenuBase
  {
    [SerializeField]
    SkillsPentagon pentagon;
    [SerializeField]
    UILabel deckName;
    [SerializeField]
    UILabel deckPosition;
    [SerializeField]
    FormationThumbnail formationThumbnail;

    [SerializeField]
    Transform positions;

    [SerializeField]
    UILabel managerExpire;
    [SerializeField]
    UILabel activeKadaiCount;
    [SerializeField]
    UILabel finishedKadaiCount;

    /// <summary>
    /// Button transforms in enum order; each is reset to unit scale whenever the menu is enabled.
    /// </summary>
    private List<Transform> buttonTransTbl;

    private ConfigKadaiManager masterKadaiManager;

    private int kadaiManagerId;

    private enum ButtonType
    {
      Panel01 = 0,
      Panel02 = 1,
      Panel03 = 2,
      Num = 3,
    }

    void OnEnable()
    {
      if (buttonTransTbl != null)
      {
        for (int i = 0; i < buttonTransTbl.Count; ++i)
        {
          if (buttonTransTbl[i] != null)
          {
            buttonTransTbl[i].localScale = Vector3.one;
          }
        }
      }
    }

    /// <summary>
    /// Kadai2 gets the finished count as its one argument. Kadai1 gets the current manager's
    /// remaining count and then its total count, for example 2 and 5. The expiry text comes from
    /// the current manager's expiration value.
    /// </summary>
    void SetupHeadCoachStatus()
    {
      //player kadai nums
      int num = SingletonMono<KadaiProxy>.instance.GetNumFinishedKadais();
      finishedKadaiCount.text = SingletonMono<LocalizationProxy>.instance.GetKey("Home.Team.HeadCoach.Kadai2", num.ToString());

      //head coach kadai num
      activeKadaiCount.text =
          SingletonMono<LocalizationProxy>.instance.GetKey(
              "Home.Team.HeadCoach.Kadai1",
                  SingletonMono<KadaiProxy>.instance.GetRemainKadaiNumFromCurrentKadaiManager().ToString(),
                  SingletonMono<KadaiProxy>.instance.GetNumKadaisInCurrentKadaiManager().ToString());

      //head coach expire
      managerExpire.text =
      SingletonMono<KadaiProxy>.instance.CalcExpirationRemainString(SingletonMono<KadaiProxy>.instance.GetCurrentKadaiManager().expiration);
    }

    public override void Setup()
    {
      CreateTeamDeck();

      SetupHeadCoachStatus();
    }

    private void Awake()
    {
      SetupButtons();
    }

    void CreateTeamDeck()
    {
      pentagon.Init();
      pentagon.mode = SkillsPentagon.PentagonMode.FOR_DECK;

      // Draws the deck whose id DeckProxy currently marks as being edited.
      Deck deck = SingletonMono<DeckProxy>.instance.GetLocalDeck(SingletonMono<DeckProxy>.instance.EditingDeckId);
      pentagon.SetParameters(deck.deckStats);

      deckPosition.text = SingletonMono<DeckProxy>.instance.GetDeckFormationDefinition(deck).name;
      deckName.text = SingletonMono<DeckProxy>.instance.GetDeckName(deck);

      formationThumbnail.SetFormation(deck);
    }

    public void SetupButtons()
    {
      buttonTransTbl = new List<Transform>();

      GameObject uiGameObject = this.gameObject;
      Transform panel = uiGameObject.transform.FindChild("MenuTeamPanel");

      // Child names come from the enum: i = 0 gives "ButtonPanel01", and so on up to
      // "ButtonPanel03", with Num ending the loop. Each name must exist under MenuTeamPanel,
      // because the found transform is dereferenced directly.
      for (int i = 0, num = (int)ButtonType.Num; i < num; ++i)
      {
        ButtonType type = (ButtonType)i;
        string buttonName = "Button" + type.ToString();
        Transform buttonTransform = panel.FindChild(buttonName);
        buttonTransTbl.Add(buttonTransform);

        SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(buttonTransform.gameObject, OnButtonPanel, type);
      }
    }

    private void OnButtonPanel(object param)
    {
      DebugUtils.Log("MatchMenu:" + DebugUtils.GetMethod() + " " + param);

      // param is the boxed ButtonType given at registration, unboxed through its int underlying
      // type.
      ButtonType buttonType = (ButtonType)(int)param;

      GameObject sceneHomeGameObject = SingletonMono<SceneManager>.instance.GetNowSceneGameObject();
      SceneHome homeScene = sceneHomeGameObject.GetComponent<SceneHome>();

      switch (buttonType)
      {
      case ButtonType.Panel01:
      {
        homeScene.GotoTeamDeckScreen();
        break;
      }
      case ButtonType.Panel02:
      {
        homeScene.GotoKadaiHeadCoachScreen();
        break;
      }
      case ButtonType.Panel03:
      {
        homeScene.GotoKadaiPlayerScreen();
        break;
      }
      }
    }
  }
}
