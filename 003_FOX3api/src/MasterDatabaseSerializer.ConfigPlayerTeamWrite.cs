/*
 * Turns one FOX3api.ConfigPlayerTeam record into protocol-buffer wire data by writing its members
 * directly to a ProtoWriter. The single method first rejects any object whose runtime type is not
 * exactly ConfigPlayerTeam. It then emits up to 51 fields in fixed, ascending field-number order:
 * fifty string members and one integer. Each member is written only when it holds a non-default
 * value, so unset members cost no bytes. The part of MasterDatabaseSerializer shown here keeps no
 * state of its own, and all output goes to the writer the caller passes in.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;

#pragma warning disable 1591, 0612, 3021
#region Designer generated code

public sealed partial class MasterDatabaseSerializer : TypeModel {
    /// <summary>
    /// Writes each set member of obj to dest as a field header followed by its value. It writes
    /// nothing before the first field or after the last. obj is dereferenced immediately, so
    /// passing null throws a NullReferenceException before any byte is written.
    /// </summary>
    private static void Write(global::FOX3api.ConfigPlayerTeam obj, ProtoWriter dest) {
    // Runtime types are compared for exact identity rather than with an is test, so a subclass
    // instance is refused through ThrowUnexpectedSubtype. The field list below covers only
    // ConfigPlayerTeam's own members, so anything a subclass adds would not be written.
    if((object)obj.GetType() != (object)typeof(global::FOX3api.ConfigPlayerTeam)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigPlayerTeam), obj.GetType());
      // A null string is skipped entirely, header included, so a reader sees no field 1 and keeps
      // its own default. A non-null empty string is still written with length zero, so null and
      // empty remain distinguishable on the wire.
      if(obj.awayCrestTexture != null) {
        // The header must precede its value. WireType.String marks a length-prefixed payload, and
        // the key is (field << 3) | 2, which for field 1 is 10. Changing a field number here
        // breaks compatibility with data already written under the old number.
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        ProtoWriter.WriteString(obj.awayCrestTexture, dest);
      }
      // Field numbers rise by one in the same order in which the member names sort alphabetically:
      // away, then goalie, then home, then the rest. A new member would take the next free number,
      // 52, rather than shifting existing numbers, because the numbers identify fields on the
      // wire.
      if(obj.awayJerseyNameFont != null) {
        ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
        ProtoWriter.WriteString(obj.awayJerseyNameFont, dest);
      }
      if(obj.awayJerseyNameFontCase != null) {
        ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
        ProtoWriter.WriteString(obj.awayJerseyNameFontCase, dest);
      }
      if(obj.awayJerseyNameFontColor != null) {
        ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
        ProtoWriter.WriteString(obj.awayJerseyNameFontColor, dest);
      }
      if(obj.awayJerseyNumberBackFont != null) {
        ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
        ProtoWriter.WriteString(obj.awayJerseyNumberBackFont, dest);
      }
      if(obj.awayJerseyNumberBackFontColor != null) {
        ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
        ProtoWriter.WriteString(obj.awayJerseyNumberBackFontColor, dest);
      }
      if(obj.awayJerseyNumberFrontFont != null) {
        ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
        ProtoWriter.WriteString(obj.awayJerseyNumberFrontFont, dest);
      }
      if(obj.awayJerseyNumberFrontFontColor != null) {
        ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
        ProtoWriter.WriteString(obj.awayJerseyNumberFrontFontColor, dest);
      }
      if(obj.awayJerseyNumberFrontPlacement != null) {
        ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
        ProtoWriter.WriteString(obj.awayJerseyNumberFrontPlacement, dest);
      }
      if(obj.awayJerseyTexture != null) {
        ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
        ProtoWriter.WriteString(obj.awayJerseyTexture, dest);
      }
      if(obj.awayShoeTexture != null) {
        ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
        ProtoWriter.WriteString(obj.awayShoeTexture, dest);
      }
      if(obj.awayShortsNumberFont != null) {
        ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
        ProtoWriter.WriteString(obj.awayShortsNumberFont, dest);
      }
      if(obj.awayShortsNumberFontColor != null) {
        ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
        ProtoWriter.WriteString(obj.awayShortsNumberFontColor, dest);
      }
      if(obj.awayShortsNumberPlacement != null) {
        ProtoWriter.WriteFieldHeader(14, WireType.String, dest);
        ProtoWriter.WriteString(obj.awayShortsNumberPlacement, dest);
      }
      if(obj.awayShortsTexture != null) {
        ProtoWriter.WriteFieldHeader(15, WireType.String, dest);
        ProtoWriter.WriteString(obj.awayShortsTexture, dest);
      }
      // From field 16 on, the key no longer fits in one varint byte. (16 << 3) | 2 = 130, which
      // exceeds 127, so each of these headers takes two bytes.
      if(obj.goalieHomeCrestTexture != null) {
        ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
        ProtoWriter.WriteString(obj.goalieHomeCrestTexture, dest);
      }
      if(obj.goalieHomeGloveTexture != null) {
        ProtoWriter.WriteFieldHeader(17, WireType.String, dest);
        ProtoWriter.WriteString(obj.goalieHomeGloveTexture, dest);
      }
      if(obj.goalieHomeJerseyTexture != null) {
        ProtoWriter.WriteFieldHeader(18, WireType.String, dest);
        ProtoWriter.WriteString(obj.goalieHomeJerseyTexture, dest);
      }
      if(obj.goalieHomeShoeTexture != null) {
        ProtoWriter.WriteFieldHeader(19, WireType.String, dest);
        ProtoWriter.WriteString(obj.goalieHomeShoeTexture, dest);
      }
      if(obj.goalieHomeShortsTexture != null) {
        ProtoWriter.WriteFieldHeader(20, WireType.String, dest);
        ProtoWriter.WriteString(obj.goalieHomeShortsTexture, dest);
      }
      if(obj.goalieJerseyNameFont != null) {
        ProtoWriter.WriteFieldHeader(21, WireType.String, dest);
        ProtoWriter.WriteString(obj.goalieJerseyNameFont, dest);
      }
      if(obj.goalieJerseyNameFontCase != null) {
        ProtoWriter.WriteFieldHeader(22, WireType.String, dest);
        ProtoWriter.WriteString(obj.goalieJerseyNameFontCase, dest);
      }
      if(obj.goalieJerseyNameFontColor != null) {
        ProtoWriter.WriteFieldHeader(23, WireType.String, dest);
        ProtoWriter.WriteString(obj.goalieJerseyNameFontColor, dest);
      }
      if(obj.goalieJerseyNumberBackFont != null) {
        ProtoWriter.WriteFieldHeader(24, WireType.String, dest);
        ProtoWriter.WriteString(obj.goalieJerseyNumberBackFont, dest);
      }
      if(obj.goalieJerseyNumberBackFontColor != null) {
        ProtoWriter.WriteFieldHeader(25, WireType.String, dest);
        ProtoWriter.WriteString(obj.goalieJerseyNumberBackFontColor, dest);
      }
      if(obj.goalieJerseyNumberFrontFont != null) {
        ProtoWriter.WriteFieldHeader(26, WireType.String, dest);
        ProtoWriter.WriteString(obj.goalieJerseyNumberFrontFont, dest);
      }
      if(obj.goalieJerseyNumberFrontFontColor != null) {
        ProtoWriter.WriteFieldHeader(27, WireType.String, dest);
        ProtoWriter.WriteString(obj.goalieJerseyNumberFrontFontColor, dest);
      }
      if(obj.goalieJerseyNumberFrontPlacement != null) {
        ProtoWriter.WriteFieldHeader(28, WireType.String, dest);
        ProtoWriter.WriteString(obj.goalieJerseyNumberFrontPlacement, dest);
      }
      if(obj.goalieShortsNumberFont != null) {
        ProtoWriter.WriteFieldHeader(29, WireType.String, dest);
        ProtoWriter.WriteString(obj.goalieShortsNumberFont, dest);
      }
      if(obj.goalieShortsNumberFontColor != null) {
        ProtoWriter.WriteFieldHeader(30, WireType.String, dest);
        ProtoWriter.WriteString(obj.goalieShortsNumberFontColor, dest);
      }
      if(obj.goalieShortsNumberPlacement != null) {
        ProtoWriter.WriteFieldHeader(31, WireType.String, dest);
        ProtoWriter.WriteString(obj.goalieShortsNumberPlacement, dest);
      }
      if(obj.homeCrestTexture != null) {
        ProtoWriter.WriteFieldHeader(32, WireType.String, dest);
        ProtoWriter.WriteString(obj.homeCrestTexture, dest);
      }
      if(obj.homeJerseyNameFont != null) {
        ProtoWriter.WriteFieldHeader(33, WireType.String, dest);
        ProtoWriter.WriteString(obj.homeJerseyNameFont, dest);
      }
      if(obj.homeJerseyNameFontCase != null) {
        ProtoWriter.WriteFieldHeader(34, WireType.String, dest);
        ProtoWriter.WriteString(obj.homeJerseyNameFontCase, dest);
      }
      if(obj.homeJerseyNameFontColor != null) {
        ProtoWriter.WriteFieldHeader(35, WireType.String, dest);
        ProtoWriter.WriteString(obj.homeJerseyNameFontColor, dest);
      }
      if(obj.homeJerseyNumberBackFont != null) {
        ProtoWriter.WriteFieldHeader(36, WireType.String, dest);
        ProtoWriter.WriteString(obj.homeJerseyNumberBackFont, dest);
      }
      if(obj.homeJerseyNumberBackFontColor != null) {
        ProtoWriter.WriteFieldHeader(37, WireType.String, dest);
        ProtoWriter.WriteString(obj.homeJerseyNumberBackFontColor, dest);
      }
      if(obj.homeJerseyNumberFrontFont != null) {
        ProtoWriter.WriteFieldHeader(38, WireType.String, dest);
        ProtoWriter.WriteString(obj.homeJerseyNumberFrontFont, dest);
      }
      if(obj.homeJerseyNumberFrontFontColor != null) {
        ProtoWriter.WriteFieldHeader(39, WireType.String, dest);
        ProtoWriter.WriteString(obj.homeJerseyNumberFrontFontColor, dest);
      }
      if(obj.homeJerseyNumberFrontPlacement != null) {
        ProtoWriter.WriteFieldHeader(40, WireType.String, dest);
        ProtoWriter.WriteString(obj.homeJerseyNumberFrontPlacement, dest);
      }
      if(obj.homeJerseyTexture != null) {
        ProtoWriter.WriteFieldHeader(41, WireType.String, dest);
        ProtoWriter.WriteString(obj.homeJerseyTexture, dest);
      }
      if(obj.homeShoeTexture != null) {
        ProtoWriter.WriteFieldHeader(42, WireType.String, dest);
        ProtoWriter.WriteString(obj.homeShoeTexture, dest);
      }
      if(obj.homeShortsNumberFont != null) {
        ProtoWriter.WriteFieldHeader(43, WireType.String, dest);
        ProtoWriter.WriteString(obj.homeShortsNumberFont, dest);
      }
      if(obj.homeShortsNumberFontColor != null) {
        ProtoWriter.WriteFieldHeader(44, WireType.String, dest);
        ProtoWriter.WriteString(obj.homeShortsNumberFontColor, dest);
      }
      if(obj.homeShortsNumberPlacement != null) {
        ProtoWriter.WriteFieldHeader(45, WireType.String, dest);
        ProtoWriter.WriteString(obj.homeShortsNumberPlacement, dest);
      }
      if(obj.homeShortsTexture != null) {
        ProtoWriter.WriteFieldHeader(46, WireType.String, dest);
        ProtoWriter.WriteString(obj.homeShortsTexture, dest);
      }
      // leagueId is the only non-string field, so the skip test is zero, the int default, instead
      // of null. A league id of 0 is therefore never written and cannot be told apart from a
      // missing one. WireType.Variant gives the key (47 << 3) | 0 = 376, a two-byte varint, and a
      // value such as 5 then takes one more byte.
      if(obj.leagueId != 0) {
        ProtoWriter.WriteFieldHeader(47, WireType.Variant, dest);
        ProtoWriter.WriteInt32(obj.leagueId, dest);
      }
      // name has number 48 because of where it falls in the alphabetical sequence, not because of
      // its role. Readers match fields by number, so it must stay 48 even if members are reordered
      // in the class.
      if(obj.name != null) {
        ProtoWriter.WriteFieldHeader(48, WireType.String, dest);
        ProtoWriter.WriteString(obj.name, dest);
      }
      if(obj.teamColor1 != null) {
        ProtoWriter.WriteFieldHeader(49, WireType.String, dest);
        ProtoWriter.WriteString(obj.teamColor1, dest);
      }
      if(obj.teamColor2 != null) {
        ProtoWriter.WriteFieldHeader(50, WireType.String, dest);
        ProtoWriter.WriteString(obj.teamColor2, dest);
      }
      // Field 51 is the last one written. After it the method returns, leaving dest positioned for
      // whatever the caller writes next.
      if(obj.teamJerseyName != null) {
        ProtoWriter.WriteFieldHeader(51, WireType.String, dest);
        ProtoWriter.WriteString(obj.teamJerseyName, dest);
      }
  }
}

#endregion
#pragma warning restore 1591, 0612, 3021
