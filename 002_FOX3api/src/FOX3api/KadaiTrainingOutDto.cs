
/*
 * Adds one EndTrainingReport to the inherited foxUser and token fields.
 */
namespace FOX3api {
  /// <summary>
  /// 特訓で戦う奴
  /// </summary>
  public class KadaiTrainingOutDto : SingleFoxUserOutDto {
    public KadaiTrainingOutDto() { }

    public EndTrainingReport endTrainingReport { get; set; }
  }
}
