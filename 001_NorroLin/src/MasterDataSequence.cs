/*
 * Downloads master data in two phases. It fetches the descriptor list and lets
 * MasterDataVersionManager work out which entries need updating, then requests them one by one,
 * saving each before the next. The step property records the previous step, and every request
 * moves to Wait, so lastStep names the request in flight. OnHttpSuccess, OnHttpFailed and the Wait
 * progress update all dispatch on it. A failure sets isError and leaves the sequence in Wait.
 */
using UnityEngine;
using Rest = FOX3api;
using Torravan;



public class MasterDataSequence : SequenceBase
{
  enum Step
  {
    Init,
    MasterDataGetList,
    WaitForStart,
    MasterDataGetData,
    Wait,
    Finish,
  }

  private Step _step;

  private Step lastStep;

  private MasterDataVersionManager masterDataVersion;
  private System.Collections.Generic.Dictionary<string, HttpGetMasterDataItem> masterDataNameToDescriptor;

  private string jsonStr;

  public MasterDataSequence(GameObject gameObject) : base(gameObject, 1)
  {
    step = Step.Init;
    masterDataVersion = new MasterDataVersionManager();

    // New server data clears the stored versions before the list is compared. Entries for the
    // commands GetEmptyMemberCommands returns are then deleted.
    if(ServerMasterData.GetInstance().isNewData){
      DebugUtils.Log("ServerMasterData is NewData");
      masterDataVersion.Clear();
    }else{
      DebugUtils.Log("ServerMasterData is loaded");
    }

    System.Collections.Generic.List<string> emptyMemberCommands = ServerMasterData.GetInstance().GetEmptyMemberCommands();
    masterDataVersion.DeleteItems(emptyMemberCommands);
  }

  private Step step
  {
    get
    {
      return _step;
    }

    set
    {
      // lastStep must be taken before the write. For example, MasterDataGetData then Wait leaves
      // lastStep as MasterDataGetData, which selects the data branch when the response arrives.
      lastStep = _step;
      _step = value;
    }
  }

  private void StartDownload()
  {
    // Called right after WaitForStart raises both flags, so the check passes there. isSuccess is
    // cleared during the download, and Finish sets it again.
    if (isReady && isSuccess)
    {
      step = Step.MasterDataGetData;
      isSuccess = false;
      
      message = SingletonMono<LocalizationProxy>.instance.GetKey("Download.DownloadingData");
    }
  }
  
  public override void Update()
  {
    switch (step)
    {
      case Step.Init:
        {
          message = SingletonMono<LocalizationProxy>.instance.GetKey("Download.GettingInfo");
            step = Step.MasterDataGetList;
          break;
        }
      
      case Step.MasterDataGetList:
        {
          DebugUtils.Log("MasterDataGetList");
          bool sended = httpSendRequest.Get<HttpGetMasterDataResponse>("describe-master-data");
          if (sended) {
            step = Step.Wait;
          }
          break;
        }

      case Step.WaitForStart:
        {
          isReady = true;
          isSuccess = true;
          
          StartDownload();
          break;
        }
      
      case Step.MasterDataGetData:
        {
          // Always requests the first entry of needUpdateList. The loop moves on only if that list
          // changes after OnUpdate, and an empty list goes to Finish.
          if(masterDataVersion.needUpdateList.Count == 0){
            step = Step.Finish;
          }else{
            string name = masterDataVersion.needUpdateList[0].name;
            DebugUtils.Log("MasterDataGetData:" + name);
            bool sended = httpSendRequest.Get<HttpResponseText>("get-master-data?name=" + name + "&lang=" + SingletonMono<LocalizationProxy>.instance.CurrentLanguage);
            if (sended) {
              step = Step.Wait;
            }
          }
          break;
        }
      
      case Step.Wait:
        {
          if(lastStep == Step.MasterDataGetData){
            // Estimated bytes of the current file: size 2000 at progress 0.25 gives 500.
            // DeserializedMasterData resets it to 0.
            downloadingSize = (int)(masterDataVersion.needUpdateList[0].size * httpSendRequest.progress);
          }
          break;
        }

      case Step.Finish:
        {  
          isFinish = true;
          isSuccess = true;
          break;
        }
    }
  }

  public override void OnHttpSuccess(Rest.BaseDto param)
  {
    switch(lastStep)
    {
      case Step.MasterDataGetList:
      {
        // MasterDataGetListResponse
        HttpGetMasterDataResponse getMasterDataResponse = param as HttpGetMasterDataResponse;

        masterDataVersion.Import(getMasterDataResponse.masterDataNameToDescriptor);
        
        DebugUtils.Log("MasterDataGetLisstSuccess");
        DebugUtils.Log("  version:" + getMasterDataResponse.version);
        masterDataNameToDescriptor = getMasterDataResponse.masterDataNameToDescriptor;
        foreach (System.Collections.Generic.KeyValuePair<string, HttpGetMasterDataItem> m in masterDataNameToDescriptor)
        {
          DebugUtils.Log(m.Key + " md5:" + m.Value.md5 + " size:" + m.Value.length);
        }
        DebugUtils.Log("need to update:");

        // totalSize sums item.size over the entries still to update, not over the whole descriptor
        // list.
        totalSize = 0;
        downloadedSize = 0;
        foreach(VersionManagerItem item in masterDataVersion.needUpdateList){
          DebugUtils.Log("  name:" + item.name);
          totalSize += item.size;
        }
    
        step = Step.WaitForStart;
        break;
      }

      case Step.MasterDataGetData:
      {
        // With no network the response is dropped and the step stays Wait.
        if(SingletonMono<SceneDownload>.instance.CheckNetwork() == false){
          break;
        }

        DebugUtils.Log("MasterDataGetDataSuccess:" + param);
        HttpResponseText text = param as HttpResponseText;
        jsonStr = text.text;
        ServerMasterData.SetDataFromJSON(jsonStr);
        DeserializedMasterData();
        break;
      }
    }
  }

  /// <summary>
  /// Saves the data, adds the finished file's descriptor length to downloadedSize and marks the
  /// name updated. It then returns to MasterDataGetData for the next entry.
  /// </summary>
  private void DeserializedMasterData()
  {
    ServerMasterData.GetInstance().Save();

    string name = masterDataVersion.needUpdateList[0].name;
    downloadedSize += masterDataNameToDescriptor[name].length;
    downloadingSize = 0;
    masterDataVersion.OnUpdate(name, true);

    step = Step.MasterDataGetData;
  }

  public override void OnHttpFailed(Rest.BaseDto param)
  {
    HttpResponseError err = param as HttpResponseError;
    DebugUtils.Log("  type:" + err.type);
    DebugUtils.Log("  message:" + err.message);
    DebugUtils.Log("  details:" + err.details);
    DebugUtils.Log("  handling:" + err.handling);
    errorMessage = err.message;
    isError = true;

    switch(lastStep)
    {
      case Step.MasterDataGetList:
      {
        DebugUtils.Log("MasterDataGetListFailed");
        break;
      }
          
      case Step.MasterDataGetData:
      {
        DebugUtils.Log("MasterDataGetDataFailed");
        break;
      }
    }
  }
}
