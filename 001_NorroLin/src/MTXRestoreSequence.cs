/*
 * Finishes any recovered store transactions before the flow continues. When ShopProxy reports
 * some, Update registers a completion callback, requests the catalog and waits. OnRequestComplete
 * moves the step to CheckCompleted, which finishes once no recovered transactions remain;
 * otherwise it returns to Wait for the next completion. Finish clears the callback.
 */
using UnityEngine;
using Rest = FOX3api;
using Torravan;


public class MTXRestoreSequence : SequenceBase
{
  private enum Step
  {
    Init,
    Wait,
    CheckCompleted,
    Finish,
  }
  
  private Step _step;
  
  public MTXRestoreSequence(GameObject gameObject) : base(gameObject, 1)
  {
    step = Step.Init;
  }

  private Step step
  {
    get
    {
      return _step;
    }
    
    set
    {
      _step = value;
    }
  }
  
  public override void Update()
  {
    switch (step)
    {
    case Step.Init:
      {
        if (SingletonMono<ShopProxy>.instance.isRecoverdTransactionsExists()) {
          DebugUtils.Log("recover transaction exists.");
          // リクエスト送信
          SingletonMono<ShopProxy>.instance.SetCompleteCallback(OnRequestComplete);
          // The callback is registered before the catalog request so that its completion is routed
          // to OnRequestComplete.
          SingletonMono<ShopProxy>.instance.GetNimbleMTXCatalog();
          this.message = SingletonMono<LocalizationProxy>.instance.GetKey("Download.MTXRecovery");
          // wait終了待ち
          step = Step.Wait;
        } else {
          DebugUtils.Log("recover transaction doesn't exists.");
          step = Step.Finish;
        }
        break;
      }
      case Step.Wait:
        { 
        break;
        }
      case Step.CheckCompleted:
        {
        if (SingletonMono<ShopProxy>.instance.isRecoverdTransactionsExists()) {
          step = Step.Wait;
        } else {
          this.message = SingletonMono<LocalizationProxy>.instance.GetKey("Download.MTXRecoveryFinished");
          step = Step.Finish;
        }
        break;
        }
    case Step.Finish:
        {
          // Finish repeats on every later Update, clearing the callback each time.
          isReady = true;
          isFinish = true;
          isSuccess = true;
          
          // コールバック削除
          SingletonMono<ShopProxy>.instance.SetCompleteCallback(null);
          break;
        }
      }
  }

  void OnRequestComplete(ShopProxy.Task task, Rest.BaseDto param)
  {
    DebugUtils.Log("OnRequestComplete!");
    switch (task)
    {
      case ShopProxy.Task.GetCatalog:
      // Only catalog and purchase completions advance the check; other tasks are ignored.
      case ShopProxy.Task.PurchaseItem:
      {
        this.step = Step.CheckCompleted;
        break;
      }
    }
  }
}
