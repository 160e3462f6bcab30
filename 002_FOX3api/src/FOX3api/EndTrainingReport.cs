using FOX3api;

namespace FOX3api
{
	/// <summary>
	/// API2 end disposal report.
	/// </summary>
	public class EndTrainingReport
	{
		/// <summary>
		/// Training result shown to the player.
		/// </summary>
		public EndTrainingReport () { }

		/// <summary>
		/// Balls gained.
		/// </summary>
		public int balls { get; set; }
		/// <summary>
		/// Which you actually ended up in disposal of this option.
		/// This coincides with the trainee.trainingType.
		/// Because it is never selected randomly server, even if it is possible to use.
		/// </summary>
		public TrainingOption completedTraining { get; set; }
		/// <summary>
		/// Display "kadai execution completed"
		/// </summary>
		public bool kadaiCompleted { get; set; }
		/// <summary>
		/// Display "level up!" Yes / No.
		/// If true in order to display.
		/// </summary>
		public bool levelUp { get; set; }
		/// <summary>
		/// If you have a success rate of direction left hand side of the drum will display the success rate.
		/// </summary>
		public SuccessType successLevel { get; set; }
		/// <summary>
		/// Tickets gained.
		/// </summary>
		public int tickets { get; set; }
		/// <summary>
		/// Trainee kadai that was trained.
		/// </summary>
		public KadaiSelectedForTraining trainee { get; set; }
		/// <summary>
		/// Acquired disposal and points.
		/// </summary>
		public int trainingPts { get; set; }
	}
}
