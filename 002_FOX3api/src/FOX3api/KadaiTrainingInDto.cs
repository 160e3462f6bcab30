
/*
 * Names a KadaiSelectedForTraining together with settingsId, storyId and turn numbers;
 * RestChallengeInDto carries the same settingsId and storyId pair.
 */
namespace FOX3api {
  /// <summary>
  /// 特訓で戦う奴
  /// </summary>
  public class KadaiTrainingInDto : BaseInputDto {
    public KadaiTrainingInDto() { }

    public KadaiSelectedForTraining selectedKadai { get; set; }

    public int settingsId { get; set; }

    public int storyId { get; set; }

    public int turn { get; set; }
  }
}
