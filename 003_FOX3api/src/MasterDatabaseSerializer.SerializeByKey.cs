/*
 * Turns an integer type key into a typed write call for a protobuf-net TypeModel. Serialize
 * receives the value as a plain object together with a ProtoWriter, casts the value to the type
 * that the key stands for, and passes both to the Write overload that the cast selects. Each call
 * takes one switch branch and returns, and no state is kept between calls here. The keys run from
 * 0 to 232 and cover configuration records, database roots, Unity-style math and lighting types,
 * dictionary entries as KeyValuePair, and FOX3api enum-like types. The caller must pair each key
 * with a value of the matching type.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
using UnityEngine;
public sealed partial class MasterDatabaseSerializer : TypeModel
	{
		/// <summary>
		/// Writes one object to dest, choosing the writer from key.
		/// The key must name the same type as value's runtime type. The cast in each case is a
		/// direct cast, so a mismatched pair throws InvalidCastException instead of writing the
		/// wrong layout.
		/// </summary>
		protected override void Serialize(int key, object value, ProtoWriter dest)
		{	
			// There is no default branch. A key outside 0 to 232 writes nothing, and no error is
			// raised.
			switch(key)
			{
				// Keys 0 to 111 are FOX3api configuration types. The cast is what picks the
				// method. Write has one overload per parameter type, so value typed as object
				// could not bind to any of them. The explicit cast makes the compiler bind this
				// branch to the ConfigInitialTeam overload at compile time.
				case 0: Write((FOX3api.ConfigInitialTeam)value, dest); break;
				// When the target is a class, the cast succeeds for an instance of that class or
				// of any class derived from it. Only unrelated types throw, and a derived instance
				// goes through the named class's writer. A null value passes a class cast as null
				// and reaches Write unchanged. A cast to a struct or enum unboxes instead, and a
				// null value then throws NullReferenceException.
				case 1: Write((FOX3api.ConfigBaseMatch)value, dest); break;
				case 2: Write((FOX3api.ConfigRangeRewards)value, dest); break;
				case 3: Write((FOX3api.ConfigBaseReward)value, dest); break;
				case 4: Write((FOX3api.ConfigCardTable)value, dest); break;
				case 5: Write((FOX3api.ConfigDefaultUserNames)value, dest); break;
				case 6: Write((FOX3api.ConfigFormation)value, dest); break;
				case 7: Write((FOX3api.ConfigGame)value, dest); break;
				case 8: Write((FOX3api.ConfigHelp)value, dest); break;
				case 9: Write((FOX3api.ConfigItems)value, dest); break;
				case 10: Write((FOX3api.ConfigKadaiSystem)value, dest); break;
				case 11: Write((FOX3api.ConfigPlayers)value, dest); break;
				case 12: Write((FOX3api.ConfigStore)value, dest); break;
				case 13: Write((FOX3api.ConfigUser)value, dest); break;
				case 14: Write((FOX3api.ConfigTransfer)value, dest); break;
				case 15: Write((FOX3api.ConfigLinks)value, dest); break;
				case 16: Write((FOX3api.ConfigMatchExperiences)value, dest); break;
				case 17: Write((FOX3api.ConfigNavigators)value, dest); break;
				case 18: Write((FOX3api.ConfigSound)value, dest); break;
				case 19: Write((FOX3api.ConfigScenarioFlow)value, dest); break;
				case 20: Write((FOX3api.ConfigShops)value, dest); break;
				case 21: Write((FOX3api.ConfigSkill)value, dest); break;
				case 22: Write((FOX3api.ConfigTraining)value, dest); break;
				case 23: Write((FOX3api.ConfigTeamStrategy)value, dest); break;
				case 24: Write((FOX3api.ConfigPvp)value, dest); break;
				case 25: Write((FOX3api.ConfigTeamItemMeta)value, dest); break;
				case 26: Write((FOX3api.ConfigTeamMetaBase)value, dest); break;
				case 27: Write((FOX3api.ConfigKadaiManagerMessage)value, dest); break;
				case 28: Write((FOX3api.ConfigFriends)value, dest); break;
				case 29: Write((FOX3api.ConfigKadaiManagerRarity)value, dest); break;
				case 30: Write((FOX3api.ConfigLevelInformation)value, dest); break;
				case 31: Write((FOX3api.ConfigLocalizedField)value, dest); break;
				case 32: Write((FOX3api.ConfigMatch)value, dest); break;
				case 33: Write((FOX3api.ConfigMatchExperience)value, dest); break;
				case 34: Write((FOX3api.ConfigMaxUser)value, dest); break;
				case 35: Write((FOX3api.ConfigNaviCondition)value, dest); break;
				case 36: Write((FOX3api.ConfigKadaiManager)value, dest); break;
				case 37: Write((FOX3api.ConfigNavigatorDetail)value, dest); break;
				case 38: Write((FOX3api.ConfigPlayer)value, dest); break;
				case 39: Write((FOX3api.ConfigPlayerLeague)value, dest); break;
				case 40: Write((FOX3api.ConfigPlayerNationality)value, dest); break;
				case 41: Write((FOX3api.ConfigPlayerParameterRarity)value, dest); break;
				case 42: Write((FOX3api.ConfigPlayerPosition)value, dest); break;
				case 43: Write((FOX3api.ConfigPlayerPositionGroup)value, dest); break;
				case 44: Write((FOX3api.ConfigPlayerPositionSubGroup)value, dest); break;
				case 45: Write((FOX3api.ConfigActionType)value, dest); break;
				case 46: Write((FOX3api.ConfigBackgroundParams)value, dest); break;
				case 47: Write((FOX3api.ConfigBasicScene)value, dest); break;
				case 48: Write((FOX3api.ConfigScene)value, dest); break;
				case 49: Write((FOX3api.ConfigInitialScene)value, dest); break;
				case 50: Write((FOX3api.ConfigBGM)value, dest); break;
				case 51: Write((FOX3api.ConfigChallengeSpecialEffect)value, dest); break;
				case 52: Write((FOX3api.ConfigChallengeSpecialTurns)value, dest); break;
				case 53: Write((FOX3api.ConfigPlayerRewards)value, dest); break;
				case 54: Write((FOX3api.ConfigPlayerTableReward)value, dest); break;
				case 55: Write((FOX3api.ConfigPlayerTeam)value, dest); break;
				case 56: Write((FOX3api.ConfigPresentBoxExpiration)value, dest); break;
				case 57: Write((FOX3api.ConfigPvpLeagueDefinition)value, dest); break;
				case 58: Write((FOX3api.ConfigChallengeStory)value, dest); break;
				case 59: Write((FOX3api.ConfigChallengeSuccessCoeff)value, dest); break;
				case 60: Write((FOX3api.ConfigKadaiItemRarity)value, dest); break;
				case 61: Write((FOX3api.ConfigPvpRewardsByRank)value, dest); break;
				case 62: Write((FOX3api.ConfigClientParams)value, dest); break;
				case 63: Write((FOX3api.ConfigDefaultUserName)value, dest); break;
				case 64: Write((FOX3api.ConfigPvpLeagueDetail)value, dest); break;
				case 65: Write((FOX3api.ConfigPvpLeagueDivision)value, dest); break;
				case 66: Write((FOX3api.ConfigEventToSE)value, dest); break;
				case 67: Write((FOX3api.ConfigKadaiItem)value, dest); break;
				case 68: Write((FOX3api.ConfigExtraJunkPlayers)value, dest); break;
				case 69: Write((FOX3api.ConfigFormationDefinition)value, dest); break;
				case 70: Write((FOX3api.ConfigPvpSeason)value, dest); break;
				case 71: Write((FOX3api.ConfigTutorialTrainingSteps)value, dest); break;
				case 72: Write((FOX3api.ConfigTrainingSettings)value, dest); break;
				case 73: Write((FOX3api.ConfigTournamentName)value, dest); break;
				case 74: Write((FOX3api.ConfigTeamTactic)value, dest); break;
				case 75: Write((FOX3api.ConfigTeamItemPlayers)value, dest); break;
				case 76: Write((FOX3api.ConfigPvpStadium)value, dest); break;
				case 77: Write((FOX3api.ConfigGrowthType)value, dest); break;
				case 78: Write((FOX3api.ConfigHelpItem)value, dest); break;
				case 79: Write((FOX3api.ConfigInitialItem)value, dest); break;
				case 80: Write((FOX3api.ConfigInitialPresent)value, dest); break;
				case 81: Write((FOX3api.ConfigInitialUser)value, dest); break;
				case 82: Write((FOX3api.ConfigItem)value, dest); break;
				// Keys 83 to 91 are item variants that sit next to ConfigItem at 82, and each
				// variant has its own key. The key-82 cast accepts a variant only if the variant's
				// class derives from ConfigItem.
				case 83: Write((FOX3api.ConfigIncreaseAttributeItem)value, dest); break;
				case 84: Write((FOX3api.ConfigRecoveryItem)value, dest); break;
				case 85: Write((FOX3api.ConfigPlayerItem)value, dest); break;
				case 86: Write((FOX3api.ConfigGachaTicketItem)value, dest); break;
				case 87: Write((FOX3api.ConfigCurrencyItem)value, dest); break;
				case 88: Write((FOX3api.ConfigPointItem)value, dest); break;
				case 89: Write((FOX3api.ConfigClubEmblemItem)value, dest); break;
				case 90: Write((FOX3api.ConfigLeagueEmblemItem)value, dest); break;
				case 91: Write((FOX3api.ConfigExpireRecoveryItem)value, dest); break;
				case 92: Write((FOX3api.ConfigItemReward)value, dest); break;
				case 93: Write((FOX3api.ConfigItemRewards)value, dest); break;
				case 94: Write((FOX3api.ConfigItemTableReward)value, dest); break;
				case 95: Write((FOX3api.ConfigTacticPoint)value, dest); break;
				case 96: Write((FOX3api.ConfigKadaiCondition)value, dest); break;
				case 97: Write((FOX3api.ConfigKadaiFilter)value, dest); break;
				case 98: Write((FOX3api.ConfigShopItem)value, dest); break;
				case 99: Write((FOX3api.ConfigSelectionInfo)value, dest); break;
				case 100: Write((FOX3api.ConfigSE)value, dest); break;
				case 101: Write((FOX3api.ConfigScreenTopNotice)value, dest); break;
				case 102: Write((FOX3api.ConfigScreenToBGM)value, dest); break;
				case 103: Write((FOX3api.ConfigRarity)value, dest); break;
				case 104: Write((FOX3api.ConfigRangeRewardTable)value, dest); break;
				case 105: Write((FOX3api.ConfigQuests)value, dest); break;
				case 106: Write((FOX3api.ConfigChallengeCoeff)value, dest); break;
				case 107: Write((FOX3api.ConfigGoogleItem)value, dest); break;
				case 108: Write((FOX3api.ConfigPersonalSkill)value, dest); break;
				case 109: Write((FOX3api.ConfigLink)value, dest); break;
				case 110: Write((FOX3api.ConfigCaptainSkill)value, dest); break;
				case 111: Write((FOX3api.ConfigAppleItem)value, dest); break;
				// Keys 112 to 114 are the three database types. A whole database goes through the
				// same single cast and single Write call as any small record, because the switch
				// only dispatches and does not visit nested members.
				case 112: Write((MasterDatabase)value, dest); break;
				case 113: Write((VersionDatabase)value, dest); break;
				case 114: Write((ServerMasterDatabase)value, dest); break;
				// UnityEngine.Vector3 is a struct, so value holds a boxed copy and the cast
				// unboxes it. Unboxing needs the boxed type to be exactly Vector3. A boxed
				// UnityVector3, which has its own key 164, throws InvalidCastException here.
				case 115: Write((UnityEngine.Vector3)value, dest); break;
				case 116: Write((UnityMatrix4x4)value, dest); break;
				// Dictionary entries come in one pair at a time as KeyValuePair structs. Unboxing
				// matches the exact generic instance: a boxed KeyValuePair<string, TransformData>
				// fits key 117 but not key 118, even though both pairs have a string key.
				// TransformData also has its own key, 127, for when it is written alone.
				case 117: Write((System.Collections.Generic.KeyValuePair<string, TransformData>)value, dest); break;
				case 118: Write((System.Collections.Generic.KeyValuePair<string, StadiumData>)value, dest); break;
				case 119: Write((Gacha3DData)value, dest); break;
				case 120: Write((System.Collections.Generic.KeyValuePair<string, BitmapFontData>)value, dest); break;
				// The pair's value is a whole List<VersionManagerItem>. The element type
				// VersionManagerItem has key 132, and its nested Status type has key 173.
				case 121: Write((System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<VersionManagerItem>>)value, dest); break;
				case 122: Write((System.Collections.Generic.KeyValuePair<string, string>)value, dest); break;
				case 123: Write((System.Collections.Generic.KeyValuePair<string, Int32>)value, dest); break;
				// ConfigBaseLocalization sits at 124 among the pair types, so the keys are not
				// grouped strictly by kind. To find a type's key, search the switch rather than
				// guessing from a range.
				case 124: Write((FOX3api.ConfigBaseLocalization)value, dest); break;
				// Int32 here and int at 172 are the same type. The two spellings make no
				// difference to which boxed pairs unbox.
				case 125: Write((System.Collections.Generic.KeyValuePair<Int32, ClientTeamKit>)value, dest); break;
				case 126: Write((FOX3api.ClientLocalizedStrings)value, dest); break;
				case 127: Write((TransformData)value, dest); break;
				case 128: Write((StadiumData)value, dest); break;
				case 129: Write((Gacha3DLightingData)value, dest); break;
				case 130: Write((AmbientLightingData)value, dest); break;
				case 131: Write((BitmapFontData)value, dest); break;
				case 132: Write((VersionManagerItem)value, dest); break;
				// Keys 133 to 162 go back to FOX3api configuration types. A new type needs a case
				// with an unused integer. Reusing a number will not compile, because C# forbids
				// duplicate case labels.
				case 133: Write((FOX3api.ConfigBaseObject)value, dest); break;
				case 134: Write((FOX3api.ConfigPvpStatic)value, dest); break;
				case 135: Write((FOX3api.ConfigCardLevelsPerRarity)value, dest); break;
				case 136: Write((FOX3api.ConfigFormationParameters)value, dest); break;
				case 137: Write((FOX3api.ConfigChallengeTickets)value, dest); break;
				case 138: Write((FOX3api.ConfigStamina)value, dest); break;
				case 139: Write((FOX3api.ConfigGachaTicketExpiration)value, dest); break;
				case 140: Write((FOX3api.ConfigBaseObject2)value, dest); break;
				case 141: Write((FOX3api.ConfigChallengePower)value, dest); break;
				case 142: Write((FOX3api.ConfigGroupKadaiLimit)value, dest); break;
				case 143: Write((FOX3api.ConfigKadaiXP)value, dest); break;
				case 144: Write((FOX3api.ConfigDefaultMatchExperience)value, dest); break;
				case 145: Write((FOX3api.ConfigFieldSquares)value, dest); break;
				case 146: Write((FOX3api.ConfigLimitBreak)value, dest); break;
				case 147: Write((FOX3api.ConfigLimitBreakCoefficient)value, dest); break;
				case 148: Write((FOX3api.ConfigRebirthCostGradeCoefficient)value, dest); break;
				case 149: Write((FOX3api.ConfigRebirthCostStarsCoefficient)value, dest); break;
				case 150: Write((FOX3api.ConfigRebirthEffect)value, dest); break;
				case 151: Write((FOX3api.ConfigRebirthMaterialGradeCoefficient)value, dest); break;
				case 152: Write((FOX3api.ConfigRebirthMaterialStarsCoefficient)value, dest); break;
				case 153: Write((FOX3api.ConfigRebirthParameters)value, dest); break;
				case 154: Write((FOX3api.ConfigRebirthTargetGradeCoefficient)value, dest); break;
				case 155: Write((FOX3api.ConfigRebirthTargetStarsCoefficient)value, dest); break;
				case 156: Write((FOX3api.ConfigTrainingBase)value, dest); break;
				case 157: Write((FOX3api.ConfigTrainingRarityBonus)value, dest); break;
				case 158: Write((FOX3api.ConfigTrainingSkillLottery)value, dest); break;
				case 159: Write((FOX3api.ConfigTransferBonusItem)value, dest); break;
				case 160: Write((FOX3api.ConfigTransferDropRate)value, dest); break;
				case 161: Write((FOX3api.ConfigTransferKadaiTrainingPoints)value, dest); break;
				case 162: Write((FOX3api.ConfigTransferTrainingPoints)value, dest); break;
				// Key 163 writes a ClientTeamKit on its own. Key 125 writes one as the value of a
				// KeyValuePair<Int32, ClientTeamKit>. So the same kit type has two keys, depending
				// on whether it arrives alone or as a dictionary entry.
				case 163: Write((ClientTeamKit)value, dest); break;
				// UnityVector3, UnityQuaternion, UnityColor and the types near them are separate
				// from UnityEngine.Vector3 at 115. A value of one type cannot be sent under
				// another type's key, even where the fields look alike.
				case 164: Write((UnityVector3)value, dest); break;
				case 165: Write((UnityQuaternion)value, dest); break;
				case 166: Write((StadiumLightingData)value, dest); break;
				case 167: Write((UnityColor)value, dest); break;
				case 168: Write((UnityRenderSettings)value, dest); break;
				case 169: Write((UnityLightmapSettings)value, dest); break;
				case 170: Write((System.Collections.Generic.KeyValuePair<string, ModelLightmapData>)value, dest); break;
				case 171: Write((System.Collections.Generic.KeyValuePair<string, System.Single>)value, dest); break;
				case 172: Write((System.Collections.Generic.KeyValuePair<int, BitmapGlyphData>)value, dest); break;
				// If VersionManagerItem.Status is an enum, unboxing also accepts a boxed value of
				// its underlying integer type. A plain boxed number of that underlying type would
				// then reach this writer too.
				case 173: Write((VersionManagerItem.Status)value, dest); break;
				// Keys 174 to 218 are mostly FOX3api names, many ending in Type or Operator. Every
				// branch works the same way: one cast, one Write call, then break.
				case 174: Write((FOX3api.ConfigBalance)value, dest); break;
				case 175: Write((FOX3api.ConfigPlayerPrimaryParameter)value, dest); break;
				case 176: Write((FOX3api.ConfigScreenEffectType)value, dest); break;
				case 177: Write((FOX3api.ConfigSide)value, dest); break;
				case 178: Write((FOX3api.ChallengeSpecialEffectType)value, dest); break;
				case 179: Write((FOX3api.ChallengeSpecialConditionType)value, dest); break;
				case 180: Write((FOX3api.ConfigAbilityType)value, dest); break;
				case 181: Write((FOX3api.SuccessType)value, dest); break;
				case 182: Write((FOX3api.ConfigMatchActivityType)value, dest); break;
				case 183: Write((FOX3api.ConfigCurrencyType)value, dest); break;
				case 184: Write((FOX3api.ConfigRecoveryType)value, dest); break;
				case 185: Write((FOX3api.ConfigIncreaseAttributeType)value, dest); break;
				case 186: Write((FOX3api.ConfigPoint)value, dest); break;
				case 187: Write((FOX3api.ConfigKadaiOperatorType)value, dest); break;
				case 188: Write((FOX3api.ConfigKadaiArithmeticOperator)value, dest); break;
				case 189: Write((FOX3api.ConfigKadaiConditionOperand)value, dest); break;
				case 190: Write((FOX3api.ConfigEffectDuration)value, dest); break;
				case 191: Write((FOX3api.ConfigKadaiPosition)value, dest); break;
				case 192: Write((FOX3api.ConfigPlayerParameterDistance)value, dest); break;
				case 193: Write((FOX3api.ConfigPlayerSubParameter)value, dest); break;
				case 194: Write((FOX3api.ConfigTargetTeam)value, dest); break;
				case 195: Write((FOX3api.KadaiManagerContractType)value, dest); break;
				// Worked example: Serialize(212, boxedShopCost, dest) matches case 212, casts to
				// ConfigShopCostType and calls that writer once. Serialize(233, anything, dest)
				// matches no case, so the method returns with nothing written to dest.
				case 196: Write((FOX3api.ConfigCostType)value, dest); break;
				case 197: Write((FOX3api.KadaiManagerType)value, dest); break;
				case 198: Write((FOX3api.ConfigNaviConditionType)value, dest); break;
				case 199: Write((FOX3api.ConfigNaviOperatorType)value, dest); break;
				case 200: Write((FOX3api.ConfigDspLocationType)value, dest); break;
				case 201: Write((FOX3api.ConfigNaviEffectTarget)value, dest); break;
				case 202: Write((FOX3api.ConfigNaviEffectType)value, dest); break;
				case 203: Write((FOX3api.ConfigForwardToType)value, dest); break;
				case 204: Write((FOX3api.ConfigScreenType)value, dest); break;
				case 205: Write((FOX3api.ConfigPerformanceFoot)value, dest); break;
				case 206: Write((FOX3api.ConfigPlayerItemType)value, dest); break;
				case 207: Write((FOX3api.ConfigPlayerParameterValueType)value, dest); break;
				case 208: Write((FOX3api.ConfigPresentBoxExpirationType)value, dest); break;
				case 209: Write((FOX3api.ConfigStadium)value, dest); break;
				case 210: Write((FOX3api.ConfigStadiumEnvironment)value, dest); break;
				case 211: Write((FOX3api.ConfigStadiumLighting)value, dest); break;
				case 212: Write((FOX3api.ConfigShopCostType)value, dest); break;
				case 213: Write((FOX3api.ConfigTactic)value, dest); break;
				case 214: Write((FOX3api.TrainingType)value, dest); break;
				case 215: Write((FOX3api.ConfigSkillEffectType)value, dest); break;
				case 216: Write((FOX3api.ConfigSkillTargetAreaType)value, dest); break;
				case 217: Write((FOX3api.ConfigSkillParameterType)value, dest); break;
				case 218: Write((FOX3api.ConfigSkillTargetPlayerType)value, dest); break;
				// A KeyValuePair key can itself be a FOX3api type. Here ConfigKitType, which has
				// key 223, pairs with ClientKit, which has key 224. The pair at 219 is written as
				// one unit and has its own key, separate from the keys of its two parts.
				case 219: Write((System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitType, ClientKit>)value, dest); break;
				case 220: Write((LightmapPathData)value, dest); break;
				case 221: Write((ModelLightmapData)value, dest); break;
				case 222: Write((BitmapGlyphData)value, dest); break;
				case 223: Write((FOX3api.ConfigKitType)value, dest); break;
				case 224: Write((ClientKit)value, dest); break;
				case 225: Write((UnityVector4)value, dest); break;
				case 226: Write((UnityVector2)value, dest); break;
				// Keys 227 to 232 repeat one pattern: a pair, then its key type, then its value
				// type. The pair at 227 has its parts at 228 and 229, and the hotspot pair at 230
				// has its parts at 231 and 232. ConfigKitHotspotsType and ConfigKitHotspotType
				// differ by one letter but are distinct types with distinct keys.
				case 227: Write((System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotsType, ClientKitPiece>)value, dest); break;
				case 228: Write((FOX3api.ConfigKitHotspotsType)value, dest); break;
				case 229: Write((ClientKitPiece)value, dest); break;
				case 230: Write((System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotType, ClientKitHotspot>)value, dest); break;
				case 231: Write((FOX3api.ConfigKitHotspotType)value, dest); break;
				// Key 232 is the highest, so 233 is the next free number. A new case there widens
				// the 0 to 232 range that the summary above gives for the no-write behaviour.
				case 232: Write((ClientKitHotspot)value, dest); break;
			}
		}

	}
