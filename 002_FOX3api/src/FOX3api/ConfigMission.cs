using FOX3api;

namespace FOX3api
{
	/// <summary>
	/// API2 event model for FOX3.
	/// </summary>
	public class ConfigMission : ConfigEventMeta
	{
        /// <summary>
        /// Mission event listing the first stage id of each of eight levels. The fields are marked
        /// server only, so the client should not depend on them being filled.
        /// </summary>
        public ConfigMission() { }

        //SERVER ONLY!
        /// <summary>
		/// First stage ID of level 1.
		/// </summary>
		public int level1FirstStageId { get; set; }
        //SERVER ONLY!
        /// <summary>
		/// First stage ID of level 2.
		/// </summary>
		public int level2FirstStageId { get; set; }
        //SERVER ONLY!
        /// <summary>
		/// First stage ID of level 3.
		/// </summary>
		public int level3FirstStageId { get; set; }
        //SERVER ONLY!
        /// <summary>
		/// First stage ID of level 4.
		/// </summary>
		public int level4FirstStageId { get; set; }
        //SERVER ONLY!
        /// <summary>
		/// First stage ID of level 5.
		/// </summary>
		public int level5FirstStageId { get; set; }
        //SERVER ONLY!
        /// <summary>
		/// First stage ID of level 6.
		/// </summary>
		public int level6FirstStageId { get; set; }
        //SERVER ONLY!
        /// <summary>
		/// First stage ID of level 7.
		/// </summary>
		public int level7FirstStageId { get; set; }
        //SERVER ONLY!
        /// <summary>
		/// First stage ID of level 8.
		/// </summary>
		public int level8FirstStageId { get; set; }
        //SERVER ONLY!
        /// <summary>
		/// if show join event web sv.
		/// </summary>
		public bool showJoinEventWebView { get; set; }
	}
}
