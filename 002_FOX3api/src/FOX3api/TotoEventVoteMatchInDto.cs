
/*
 * Names an event and a match and the TotoMatchVoteType chosen for that match.
 */
namespace FOX3api {
  public class TotoEventVoteMatchInDto : BaseInputDto {
    public TotoEventVoteMatchInDto() { }
    public int eventId { get; set; }
    public int matchId { get; set; }
    public TotoMatchVoteType voteType { get; set; }
  }
}
