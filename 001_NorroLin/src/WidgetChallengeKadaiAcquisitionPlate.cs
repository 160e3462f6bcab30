/*
 * Shows one acquired player task: a player icon that cannot be tapped, a task icon that can be
 * tapped, the task's name and description, and its category sprite. Tapping the task icon opens a
 * detail widget layered above the plate.
 */
using UnityEngine;
using Torravan;
using System;
using FOX3api;

public class WidgetChallengeKadaiAcquisitionPlate : MonoBehaviour
{
  public UILabel uiLabelTitle;
  public UILabel uiLabelMessage;
  public GameObject playerIconObj;
  public GameObject kadaiIconObj;
  public UISprite categoryIconSpr;

  private Options options;

  public class Options
  {
    public KadaiProxy.PlayerKadai playerKadai;
  }

  /// <summary>
  /// Setup the specified _options.
  /// </summary>
  /// <param name="_options">Options.</param>
  public void Setup(Options _options)
  {
    options = _options;
    gameObject.name = "WidgetChallengeKadaiAcquisitionPlate:" + options.playerKadai.kadaiId.ToString();

    {
      var ret = PlayerItem.Create(playerIconObj, options.playerKadai.player, null);
      ret.transform.localPosition = new Vector3(0f, 0f, 0f);
      ret.SetTapMode(PlayerListWindow.TapMode.NONE);
      ret.Position = 0;

      // アイコンタップ禁止
      var childrenColliders = playerIconObj.transform.GetComponentsInChildren<BoxCollider>();
      foreach(var col in childrenColliders)
      {
        col.enabled = false;
      }
    }

    {
      var kadaiItem = KadaiItem.Create(kadaiIconObj, options.playerKadai, false, false);
      // The button sits on the task icon's parent and carries the PlayerKadai, which
      // OnKadaiClicked casts back.
      SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(kadaiItem.transform.parent.gameObject, OnKadaiClicked, options.playerKadai);

      var widget = kadaiIconObj.GetComponent<UIWidget>();
      if (widget != null)
      {
        kadaiItem.AdjustDepth(widget.depth);
      }
    }

    // text
    uiLabelTitle.text = options.playerKadai.configKadaiItem.name;
    uiLabelMessage.text = options.playerKadai.configKadaiItem.description;

    // category icon refresh
    string name = AbilityTypeSprite.ToSpriteName(options.playerKadai.configKadaiItem.category);
    categoryIconSpr.spriteName = name;
  }

  /// <summary>
  /// Raises the kadai clicked event.
  /// </summary>
  /// <param name="parameter">Parameter.</param>
  private void OnKadaiClicked(System.Object parameter)
  {
    WidgetHeadCoachKadaiDetail detail = WidgetHeadCoachKadaiDetail.Create(this.gameObject, (KadaiProxy.PlayerKadai)parameter);
    UIWidget widget = kadaiIconObj.GetComponent<UIWidget>();
    if (widget != null)
    {
      // The depth is 101 above the icon's depth, so an icon at depth 5 gives 106, keeping the
      // detail above the plate.
      detail.SetDepth(100 + widget.depth + 1);
    }
  }

  private void OnClickIcon(object param)
  {
  }
}
