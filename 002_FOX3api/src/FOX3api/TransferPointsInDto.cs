/*
 * Carries an origin uid string and a password beyond BaseInputDto's fields.
 */
namespace FOX3api {
	public class TransferPointsInDto: BaseInputDto {
		public TransferPointsInDto() { }
		public string originUid { get; set; }
		public string password { get; set; }
	}
}
