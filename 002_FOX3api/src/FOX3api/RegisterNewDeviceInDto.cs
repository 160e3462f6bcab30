
/*
 * Extends SetPasswordInDto, so a password travels with the device type, device id, hardware id and
 * a cross-platform transferred uid.
 */
namespace FOX3api {
  public class RegisterNewDeviceInDto : SetPasswordInDto {
    public RegisterNewDeviceInDto() { }
    public DeviceType deviceType { get; set; }
    public string eaDeviceId { get; set; }

    /// <summary>
    /// 同じゲーム上で引き継ぎを行う既存アカウントの UID 。
    /// </summary>
    public string hardwareId { get; set; }

    /// <summary>
    /// クロスプラットフォーム引継ぎで使用する UID。
    /// </summary>
    public string transferedUid { get; set; }
  }
}
