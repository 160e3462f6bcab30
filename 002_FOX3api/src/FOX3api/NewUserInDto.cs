
/*
 * Carries a chosen team id, a DeviceType, device and hardware id strings, and the user name.
 */
namespace FOX3api {
  public class NewUserInDto : BaseInputDto {
    public NewUserInDto() { }
    public int chosenTeamId { get; set; }
    public DeviceType deviceType { get; set; }
    public string eaDeviceId { get; set; }
    public string hardwareId { get; set; }
    public string userName { get; set; }
  }
}
