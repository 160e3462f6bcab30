/*
 * Declares no members, so it holds nothing beyond what AbstractOutputDto defines.
 */
namespace FOX3api {
  public class NullOutDto : AbstractOutputDto {
    public NullOutDto() { }
  }
}
