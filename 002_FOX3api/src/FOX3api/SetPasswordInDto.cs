/*
 * Carries one password string; RegisterNewDeviceInDto extends it with device data.
 */
namespace FOX3api {
	public class SetPasswordInDto: BaseInputDto {
		public SetPasswordInDto() { }
		public string password { get; set; }
	}
}
