/*
 * Adds a PointExchangeStatus list to SingleFoxUserOutDto; EventCountStatusOutDto and
 * ExchangePointsOutDto both build on this type.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class ExchangeStatusOutDto: SingleFoxUserOutDto {
		public ExchangeStatusOutDto() { }
		public List<PointExchangeStatus> pointsExchangeStatus { get; set; }
	}
}
