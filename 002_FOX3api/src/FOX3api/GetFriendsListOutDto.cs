/*
 * Returns a SimpleFriend list alongside the token and server-time fields.
 */
using System.Collections.Generic;

namespace FOX3api {
  public class GetFriendsListOutDto : TokenOutputDto {
    public GetFriendsListOutDto() { }
    public List<SimpleFriend> friends { get; set; }
  }
}
