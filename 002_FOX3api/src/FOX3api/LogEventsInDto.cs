/*
 * Sends a batch of LogEvent entries tagged with one DeviceType.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class LogEventsInDto: BaseInputDto {
		public LogEventsInDto() { }
		public DeviceType device { get; set; }
		public List<LogEvent> events { get; set; }
	}
}
