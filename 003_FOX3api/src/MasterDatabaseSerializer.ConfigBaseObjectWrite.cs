/*
 * Encodes an object derived from ConfigBaseObject as protobuf fields on a ProtoBuf.ProtoWriter.
 * The object's runtime class is tested against a fixed chain of concrete types, and the first
 * match gets its own field number, from 100 up to 168. Under that field, the matching typed Write
 * overload fills a length-delimited sub-message. After the subtype step, the base class's id is
 * appended as field 1. All state lives in dest, so the calls must run in this order: field header,
 * StartSubItem, typed body, EndSubItem, then the id.
 */
using FOX3api;
using System;
using UnityEngine;

/// <summary>
/// Writes the master database configuration objects in protobuf form.
/// </summary>
public sealed partial class MasterDatabaseSerializer: ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Private static entry point for a value typed as ConfigBaseObject. It writes only fields, so
	/// any framing around the message that owns obj0 is not produced here. If null is passed, every
	/// is test fails and execution reaches obj0.GetType() at the end of the chain, which raises
	/// NullReferenceException before anything is written.
	/// </summary>
	private static void Write( ConfigBaseObject obj0, ProtoBuf.ProtoWriter dest )
	{ 
		// The as-cast leaves obj null unless obj0 is a ConfigActionType. obj is read only inside
		// the branch just below, which repeats the same test, so a null obj never reaches the
		// typed Write.
		var obj = obj0 as ConfigActionType;
		
		// Branches are tested top to bottom and only the first matching is test runs. If one
		// listed class derives from another listed class, an instance takes whichever branch comes
		// first. Reordering the chain could therefore change the field number written for such an
		// instance.
		if ( obj0 is ConfigActionType ) {
			// WireType.String marks a length-delimited payload. The tag varint is (100 << 3) | 2 =
			// 802, which is above 127 and so takes two bytes. That holds for every field number in
			// this chain.
			ProtoBuf.ProtoWriter.WriteFieldHeader(100, ProtoBuf.WireType.String, dest );
			// StartSubItem opens a length-prefixed region and must follow the String-typed header
			// directly, because the length sits right after the tag. The returned token has to go
			// to the matching EndSubItem on the same writer, after any regions the typed body
			// opens have been closed.
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				// Overload resolution uses the static type of obj, ConfigActionType, so this call
				// goes to the typed overload rather than recursing into this base-typed method.
				Write(obj, dest);
			}
			// EndSubItem closes the region and settles the byte length of everything the typed
			// Write emitted. The result is that the whole ConfigActionType body appears as one
			// field 100 in the enclosing message.
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigBackgroundParams ) {
			// Each later branch repeats the same four steps with its own as-cast local. Here the
			// cast cannot produce null, because the is test on the line above has already matched.
			var obj_ConfigBackgroundParams = obj0 as ConfigBackgroundParams;
			ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, dest );
			// token is declared inside each branch's block, so every branch has its own token. No
			// branch can end a region that another branch started.
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				// Field numbers inside the sub-message belong to the nested message's own
				// numbering space. The typed overload may therefore use 1 or any of 100 to 168
				// without clashing with the fields written at this level.
				Write(obj_ConfigBackgroundParams, dest);
			}
			// No try/finally wraps the typed body. If Write throws, EndSubItem is skipped and the
			// region opened for field 101 stays open on dest when the exception leaves this
			// method.
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigBasicScene ) {
			var obj_ConfigBasicScene = obj0 as ConfigBasicScene;
			ProtoBuf.ProtoWriter.WriteFieldHeader(102, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				// The inner braces only mark the body between StartSubItem and EndSubItem. They
				// declare nothing, so removing them would not change behaviour.
				Write(obj_ConfigBasicScene, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigBGM ) {
			var obj_ConfigBGM = obj0 as ConfigBGM;
			// Trace for a ConfigBGM with id 7. The tag (103 << 3) | 2 = 826 goes out as the varint
			// bytes 0xBA 0x06, followed by the sub-message length and ConfigBGM's own fields. The
			// id step at the end then appends 0x08 0x07.
			ProtoBuf.ProtoWriter.WriteFieldHeader(103, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigBGM, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigChallengeSpecialEffect ) {
			var obj_ConfigChallengeSpecialEffect = obj0 as ConfigChallengeSpecialEffect;
			// Numbers follow the chain's position: the branch at index n, counting
			// ConfigActionType as 0, writes 100 + n. ConfigChallengeSpecialEffect is index 4,
			// hence 104, with tag 834.
			ProtoBuf.ProtoWriter.WriteFieldHeader(104, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigChallengeSpecialEffect, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigChallengeSpecialTurns ) {
			var obj_ConfigChallengeSpecialTurns = obj0 as ConfigChallengeSpecialTurns;
			ProtoBuf.ProtoWriter.WriteFieldHeader(105, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigChallengeSpecialTurns, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigChallengeStory ) {
			var obj_ConfigChallengeStory = obj0 as ConfigChallengeStory;
			ProtoBuf.ProtoWriter.WriteFieldHeader(106, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigChallengeStory, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigChallengeSuccessCoeff ) {
			var obj_ConfigChallengeSuccessCoeff = obj0 as ConfigChallengeSuccessCoeff;
			// A decoder tells ConfigChallengeSuccessCoeff apart from its neighbours 106 and 108
			// only by this number. Each number must stay unique within the chain and stable for
			// data already written.
			ProtoBuf.ProtoWriter.WriteFieldHeader(107, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigChallengeSuccessCoeff, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigClientParams ) {
			var obj_ConfigClientParams = obj0 as ConfigClientParams;
			ProtoBuf.ProtoWriter.WriteFieldHeader(108, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigClientParams, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigDefaultUserName ) {
			var obj_ConfigDefaultUserName = obj0 as ConfigDefaultUserName;
			// Adding a new subtype needs a new branch with an unused number. Otherwise its
			// instances fall through to the final check and raise there instead of being written.
			ProtoBuf.ProtoWriter.WriteFieldHeader(109, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigDefaultUserName, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigEventToSE ) {
			var obj_ConfigEventToSE = obj0 as ConfigEventToSE;
			ProtoBuf.ProtoWriter.WriteFieldHeader(110, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigEventToSE, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigExtraJunkPlayers ) {
			var obj_ConfigExtraJunkPlayers = obj0 as ConfigExtraJunkPlayers;
			ProtoBuf.ProtoWriter.WriteFieldHeader(111, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigExtraJunkPlayers, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigFormationDefinition ) {
			var obj_ConfigFormationDefinition = obj0 as ConfigFormationDefinition;
			ProtoBuf.ProtoWriter.WriteFieldHeader(112, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigFormationDefinition, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigFriends ) {
			var obj_ConfigFriends = obj0 as ConfigFriends;
			ProtoBuf.ProtoWriter.WriteFieldHeader(113, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigFriends, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigGrowthType ) {
			var obj_ConfigGrowthType = obj0 as ConfigGrowthType;
			ProtoBuf.ProtoWriter.WriteFieldHeader(114, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigGrowthType, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigHelpItem ) {
			var obj_ConfigHelpItem = obj0 as ConfigHelpItem;
			ProtoBuf.ProtoWriter.WriteFieldHeader(115, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigHelpItem, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigInitialItem ) {
			var obj_ConfigInitialItem = obj0 as ConfigInitialItem;
			ProtoBuf.ProtoWriter.WriteFieldHeader(116, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigInitialItem, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigInitialPresent ) {
			var obj_ConfigInitialPresent = obj0 as ConfigInitialPresent;
			ProtoBuf.ProtoWriter.WriteFieldHeader(117, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigInitialPresent, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigInitialUser ) {
			var obj_ConfigInitialUser = obj0 as ConfigInitialUser;
			ProtoBuf.ProtoWriter.WriteFieldHeader(118, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigInitialUser, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigItem ) {
			var obj_ConfigItem = obj0 as ConfigItem;
			// ConfigItem (119), ConfigItemReward (120), ConfigItemRewards (121) and
			// ConfigItemTableReward (122) are separate branches. Their payloads are distinguished
			// on the wire purely by these four field numbers.
			ProtoBuf.ProtoWriter.WriteFieldHeader(119, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigItem, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigItemReward ) {
			var obj_ConfigItemReward = obj0 as ConfigItemReward;
			ProtoBuf.ProtoWriter.WriteFieldHeader(120, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigItemReward, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigItemRewards ) {
			var obj_ConfigItemRewards = obj0 as ConfigItemRewards;
			ProtoBuf.ProtoWriter.WriteFieldHeader(121, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigItemRewards, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigItemTableReward ) {
			var obj_ConfigItemTableReward = obj0 as ConfigItemTableReward;
			ProtoBuf.ProtoWriter.WriteFieldHeader(122, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigItemTableReward, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigKadaiCondition ) {
			var obj_ConfigKadaiCondition = obj0 as ConfigKadaiCondition;
			ProtoBuf.ProtoWriter.WriteFieldHeader(123, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigKadaiCondition, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigKadaiFilter ) {
			var obj_ConfigKadaiFilter = obj0 as ConfigKadaiFilter;
			ProtoBuf.ProtoWriter.WriteFieldHeader(124, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigKadaiFilter, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigKadaiItem ) {
			var obj_ConfigKadaiItem = obj0 as ConfigKadaiItem;
			ProtoBuf.ProtoWriter.WriteFieldHeader(125, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigKadaiItem, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigKadaiItemRarity ) {
			var obj_ConfigKadaiItemRarity = obj0 as ConfigKadaiItemRarity;
			ProtoBuf.ProtoWriter.WriteFieldHeader(126, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigKadaiItemRarity, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigKadaiManager ) {
			var obj_ConfigKadaiManager = obj0 as ConfigKadaiManager;
			ProtoBuf.ProtoWriter.WriteFieldHeader(127, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigKadaiManager, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigKadaiManagerMessage ) {
			var obj_ConfigKadaiManagerMessage = obj0 as ConfigKadaiManagerMessage;
			// Field 128 is the first number whose shifted tag, (128 << 3) | 2 = 1026, crosses
			// 1024. It still encodes in two varint bytes, 0x82 0x08.
			ProtoBuf.ProtoWriter.WriteFieldHeader(128, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigKadaiManagerMessage, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigKadaiManagerRarity ) {
			var obj_ConfigKadaiManagerRarity = obj0 as ConfigKadaiManagerRarity;
			ProtoBuf.ProtoWriter.WriteFieldHeader(129, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigKadaiManagerRarity, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigLevelInformation ) {
			var obj_ConfigLevelInformation = obj0 as ConfigLevelInformation;
			ProtoBuf.ProtoWriter.WriteFieldHeader(130, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigLevelInformation, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigLocalizedField ) {
			var obj_ConfigLocalizedField = obj0 as ConfigLocalizedField;
			ProtoBuf.ProtoWriter.WriteFieldHeader(131, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigLocalizedField, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigMatch ) {
			var obj_ConfigMatch = obj0 as ConfigMatch;
			// ConfigMatch is tested before ConfigMatchExperience. The earlier-branch rule from the
			// top of the chain decides which one wins for any class that satisfies both tests.
			ProtoBuf.ProtoWriter.WriteFieldHeader(132, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigMatch, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigMatchExperience ) {
			var obj_ConfigMatchExperience = obj0 as ConfigMatchExperience;
			ProtoBuf.ProtoWriter.WriteFieldHeader(133, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigMatchExperience, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigMaxUser ) {
			var obj_ConfigMaxUser = obj0 as ConfigMaxUser;
			ProtoBuf.ProtoWriter.WriteFieldHeader(134, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigMaxUser, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigNaviCondition ) {
			var obj_ConfigNaviCondition = obj0 as ConfigNaviCondition;
			ProtoBuf.ProtoWriter.WriteFieldHeader(135, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigNaviCondition, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigNavigatorDetail ) {
			var obj_ConfigNavigatorDetail = obj0 as ConfigNavigatorDetail;
			ProtoBuf.ProtoWriter.WriteFieldHeader(136, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigNavigatorDetail, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigPlayer ) {
			var obj_ConfigPlayer = obj0 as ConfigPlayer;
			ProtoBuf.ProtoWriter.WriteFieldHeader(137, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigPlayer, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigPlayerLeague ) {
			var obj_ConfigPlayerLeague = obj0 as ConfigPlayerLeague;
			ProtoBuf.ProtoWriter.WriteFieldHeader(138, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigPlayerLeague, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigPlayerNationality ) {
			var obj_ConfigPlayerNationality = obj0 as ConfigPlayerNationality;
			ProtoBuf.ProtoWriter.WriteFieldHeader(139, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigPlayerNationality, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigPlayerParameterRarity ) {
			var obj_ConfigPlayerParameterRarity = obj0 as ConfigPlayerParameterRarity;
			// Sub-message boundaries come only from the length that EndSubItem settles. A typed
			// overload that writes nothing still yields field 140 with a zero length.
			ProtoBuf.ProtoWriter.WriteFieldHeader(140, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigPlayerParameterRarity, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigPlayerPosition ) {
			var obj_ConfigPlayerPosition = obj0 as ConfigPlayerPosition;
			ProtoBuf.ProtoWriter.WriteFieldHeader(141, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigPlayerPosition, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigPlayerPositionGroup ) {
			var obj_ConfigPlayerPositionGroup = obj0 as ConfigPlayerPositionGroup;
			ProtoBuf.ProtoWriter.WriteFieldHeader(142, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigPlayerPositionGroup, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigPlayerPositionSubGroup ) {
			var obj_ConfigPlayerPositionSubGroup = obj0 as ConfigPlayerPositionSubGroup;
			ProtoBuf.ProtoWriter.WriteFieldHeader(143, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigPlayerPositionSubGroup, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigPlayerRewards ) {
			var obj_ConfigPlayerRewards = obj0 as ConfigPlayerRewards;
			ProtoBuf.ProtoWriter.WriteFieldHeader(144, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigPlayerRewards, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigPlayerTableReward ) {
			var obj_ConfigPlayerTableReward = obj0 as ConfigPlayerTableReward;
			ProtoBuf.ProtoWriter.WriteFieldHeader(145, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigPlayerTableReward, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigPlayerTeam ) {
			var obj_ConfigPlayerTeam = obj0 as ConfigPlayerTeam;
			// Every branch writes exactly one subtype field, so the enclosing message never
			// carries two of the numbers 100 to 168 from a single call.
			ProtoBuf.ProtoWriter.WriteFieldHeader(146, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigPlayerTeam, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigPresentBoxExpiration ) {
			var obj_ConfigPresentBoxExpiration = obj0 as ConfigPresentBoxExpiration;
			ProtoBuf.ProtoWriter.WriteFieldHeader(147, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigPresentBoxExpiration, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigPvpLeagueDefinition ) {
			var obj_ConfigPvpLeagueDefinition = obj0 as ConfigPvpLeagueDefinition;
			ProtoBuf.ProtoWriter.WriteFieldHeader(148, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigPvpLeagueDefinition, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigPvpLeagueDetail ) {
			var obj_ConfigPvpLeagueDetail = obj0 as ConfigPvpLeagueDetail;
			ProtoBuf.ProtoWriter.WriteFieldHeader(149, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigPvpLeagueDetail, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigPvpLeagueDivision ) {
			var obj_ConfigPvpLeagueDivision = obj0 as ConfigPvpLeagueDivision;
			ProtoBuf.ProtoWriter.WriteFieldHeader(150, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigPvpLeagueDivision, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigPvpRewardsByRank ) {
			var obj_ConfigPvpRewardsByRank = obj0 as ConfigPvpRewardsByRank;
			ProtoBuf.ProtoWriter.WriteFieldHeader(151, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigPvpRewardsByRank, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigPvpSeason ) {
			var obj_ConfigPvpSeason = obj0 as ConfigPvpSeason;
			// ConfigPvpSeason sits at index 52 of the chain, so it writes 100 + 52 = 152, with tag
			// (152 << 3) | 2 = 1218.
			ProtoBuf.ProtoWriter.WriteFieldHeader(152, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigPvpSeason, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigPvpStadium ) {
			var obj_ConfigPvpStadium = obj0 as ConfigPvpStadium;
			ProtoBuf.ProtoWriter.WriteFieldHeader(153, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigPvpStadium, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigQuests ) {
			var obj_ConfigQuests = obj0 as ConfigQuests;
			ProtoBuf.ProtoWriter.WriteFieldHeader(154, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigQuests, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigRangeRewardTable ) {
			var obj_ConfigRangeRewardTable = obj0 as ConfigRangeRewardTable;
			ProtoBuf.ProtoWriter.WriteFieldHeader(155, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigRangeRewardTable, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigRarity ) {
			var obj_ConfigRarity = obj0 as ConfigRarity;
			ProtoBuf.ProtoWriter.WriteFieldHeader(156, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigRarity, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigScreenToBGM ) {
			var obj_ConfigScreenToBGM = obj0 as ConfigScreenToBGM;
			ProtoBuf.ProtoWriter.WriteFieldHeader(157, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigScreenToBGM, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigScreenTopNotice ) {
			var obj_ConfigScreenTopNotice = obj0 as ConfigScreenTopNotice;
			ProtoBuf.ProtoWriter.WriteFieldHeader(158, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigScreenTopNotice, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigSE ) {
			var obj_ConfigSE = obj0 as ConfigSE;
			// ConfigSE (159) and ConfigEventToSE (110) are unrelated entries in the chain. Each
			// has its own number, and both use the same length-delimited framing.
			ProtoBuf.ProtoWriter.WriteFieldHeader(159, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigSE, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigSelectionInfo ) {
			var obj_ConfigSelectionInfo = obj0 as ConfigSelectionInfo;
			ProtoBuf.ProtoWriter.WriteFieldHeader(160, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigSelectionInfo, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigShopItem ) {
			var obj_ConfigShopItem = obj0 as ConfigShopItem;
			ProtoBuf.ProtoWriter.WriteFieldHeader(161, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigShopItem, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigTacticPoint ) {
			var obj_ConfigTacticPoint = obj0 as ConfigTacticPoint;
			ProtoBuf.ProtoWriter.WriteFieldHeader(162, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigTacticPoint, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigTeamItemPlayers ) {
			var obj_ConfigTeamItemPlayers = obj0 as ConfigTeamItemPlayers;
			ProtoBuf.ProtoWriter.WriteFieldHeader(163, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigTeamItemPlayers, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigTeamMetaBase ) {
			var obj_ConfigTeamMetaBase = obj0 as ConfigTeamMetaBase;
			// Like every branch, this one does not return early, so control continues to the id
			// step after EndSubItem for ConfigTeamMetaBase as well.
			ProtoBuf.ProtoWriter.WriteFieldHeader(164, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigTeamMetaBase, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigTeamTactic ) {
			var obj_ConfigTeamTactic = obj0 as ConfigTeamTactic;
			ProtoBuf.ProtoWriter.WriteFieldHeader(165, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigTeamTactic, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigTournamentName ) {
			var obj_ConfigTournamentName = obj0 as ConfigTournamentName;
			ProtoBuf.ProtoWriter.WriteFieldHeader(166, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigTournamentName, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigTrainingSettings ) {
			var obj_ConfigTrainingSettings = obj0 as ConfigTrainingSettings;
			ProtoBuf.ProtoWriter.WriteFieldHeader(167, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigTrainingSettings, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if ( obj0 is ConfigTutorialTrainingSteps ) {
			var obj_ConfigTutorialTrainingSteps = obj0 as ConfigTutorialTrainingSteps;
			// Last listed subtype. The tag (168 << 3) | 2 = 1346 still fits in two varint bytes,
			// which stays true for field numbers up to 2047.
			ProtoBuf.ProtoWriter.WriteFieldHeader(168, ProtoBuf.WireType.String, dest );
			var token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			{
				Write(obj_ConfigTutorialTrainingSteps, dest);
			}
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else 
		if (obj0.GetType() != typeof(ConfigBaseObject)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ConfigBaseObject), obj0.GetType());
		// Field 1 uses WireType.Variant, so its header is the single byte (1 << 3) | 0 = 0x08. An
		// id of 0 is skipped, leaving a decoder to keep the protobuf default of 0. Negative ids go
		// through WriteInt32 as sign-extended ten-byte varints; -1 becomes nine 0xFF bytes
		// followed by 0x01. The step runs after every branch, so the id always follows the subtype
		// sub-message in the output.
		if (obj0.id != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(obj0.id, dest); }
	}
}
