/*
 * Connects protobuf-net's per-type deserialization calls to typed Read overloads for configuration
 * classes, Unity-style value types, string- and int-keyed pairs and enums. protobuf-net calls the
 * Deserialize override with an integer key, an optional existing object and a ProtoReader
 * positioned at the data. The switch then casts or unboxes the object to the type bound to that
 * key, and the compiler picks the matching Read overload from that static type. Cases with a null
 * guard substitute default before unboxing, while unguarded cases pass value straight into the
 * cast. The static underscore-numbered helpers repeat the guarded cases 115 to 189 as standalone
 * methods, and higher keys forward to similarly named helpers.
 */
using System;
using System.Collections.Generic;
using proto = ProtoBuf;
using UnityEngine;
using FOX3api;
using ProtoBuf.Meta;

public sealed partial class MasterDatabaseSerializer : proto.Meta.TypeModel {
        /// <summary>
        /// Called by protobuf-net with the key the model assigned to a type. The value is either an
        /// existing instance to read into or null, and the result comes back boxed as object. Each
        /// key must keep matching the type it was given. If a key points at the wrong case, the
        /// cast below throws InvalidCastException for a non-null value, or the stream is parsed
        /// with the wrong field layout.
        /// </summary>
        protected override object Deserialize(int num, object value, global::ProtoBuf.ProtoReader reader)
        {
            // Each key from 0 to 232 has its own case, with one type per key. A key has to equal
            // the number the model gives that type, because nothing here checks that the bytes in
            // reader really belong to the chosen type.
            switch(num)
            {
             // Keys 0 to 111 are classes in FOX3api. Casting null to a class type is legal and
             // yields null, so these cases need no guard and pass null straight through to Read. A
             // non-null value of any other type throws InvalidCastException.
             case  0:
                 // Case 0 shows the pattern every cast case uses. The cast checks value's runtime
                 // type, and its static type picks the ConfigInitialTeam overload of Read at
                 // compile time. Retyping a cast therefore switches which reader runs without any
                 // other visible change.
                 return Read((global::FOX3api.ConfigInitialTeam)value, reader);
             case  1:
                 // ConfigBaseMatch at key 1 and ConfigMatch at key 32 are separate keys. Each key
                 // has to keep its own cast, even where names overlap, because the cast alone
                 // decides the overload.
                 return Read((global::FOX3api.ConfigBaseMatch)value, reader);
             case  2:
                 return Read((global::FOX3api.ConfigRangeRewards)value, reader);
             case  3:
                 // Class casts also accept derived instances. If value's runtime type inherits
                 // from ConfigBaseReward, the cast succeeds and the ConfigBaseReward overload
                 // runs, not an overload for the derived type.
                 return Read((global::FOX3api.ConfigBaseReward)value, reader);
             case  4:
                 return Read((global::FOX3api.ConfigCardTable)value, reader);
             case  5:
                 return Read((global::FOX3api.ConfigDefaultUserNames)value, reader);
             case  6:
                 return Read((global::FOX3api.ConfigFormation)value, reader);
             case  7:
                 return Read((global::FOX3api.ConfigGame)value, reader);
             case  8:
                 return Read((global::FOX3api.ConfigHelp)value, reader);
             case  9:
                 return Read((global::FOX3api.ConfigItems)value, reader);
             case  10:
                 return Read((global::FOX3api.ConfigKadaiSystem)value, reader);
             case  11:
                 // ConfigPlayers at key 11 and ConfigPlayer at key 38 differ by one letter.
                 // Swapping them would still compile, because both casts are to real types, but
                 // each key would then read the other type's fields.
                 return Read((global::FOX3api.ConfigPlayers)value, reader);
             case  12:
                 return Read((global::FOX3api.ConfigStore)value, reader);
             case  13:
                 return Read((global::FOX3api.ConfigUser)value, reader);
             case  14:
                 return Read((global::FOX3api.ConfigTransfer)value, reader);
             case  15:
                 return Read((global::FOX3api.ConfigLinks)value, reader);
             case  16:
                 return Read((global::FOX3api.ConfigMatchExperiences)value, reader);
             case  17:
                 return Read((global::FOX3api.ConfigNavigators)value, reader);
             case  18:
                 return Read((global::FOX3api.ConfigSound)value, reader);
             case  19:
                 return Read((global::FOX3api.ConfigScenarioFlow)value, reader);
             case  20:
                 return Read((global::FOX3api.ConfigShops)value, reader);
             case  21:
                 return Read((global::FOX3api.ConfigSkill)value, reader);
             case  22:
                 return Read((global::FOX3api.ConfigTraining)value, reader);
             case  23:
                 return Read((global::FOX3api.ConfigTeamStrategy)value, reader);
             case  24:
                 return Read((global::FOX3api.ConfigPvp)value, reader);
             case  25:
                 return Read((global::FOX3api.ConfigTeamItemMeta)value, reader);
             case  26:
                 return Read((global::FOX3api.ConfigTeamMetaBase)value, reader);
             case  27:
                 return Read((global::FOX3api.ConfigKadaiManagerMessage)value, reader);
             case  28:
                 return Read((global::FOX3api.ConfigFriends)value, reader);
             case  29:
                 return Read((global::FOX3api.ConfigKadaiManagerRarity)value, reader);
             case  30:
                 return Read((global::FOX3api.ConfigLevelInformation)value, reader);
             case  31:
                 return Read((global::FOX3api.ConfigLocalizedField)value, reader);
             case  32:
                 return Read((global::FOX3api.ConfigMatch)value, reader);
             case  33:
                 return Read((global::FOX3api.ConfigMatchExperience)value, reader);
             case  34:
                 return Read((global::FOX3api.ConfigMaxUser)value, reader);
             case  35:
                 return Read((global::FOX3api.ConfigNaviCondition)value, reader);
             case  36:
                 return Read((global::FOX3api.ConfigKadaiManager)value, reader);
             case  37:
                 return Read((global::FOX3api.ConfigNavigatorDetail)value, reader);
             case  38:
                 return Read((global::FOX3api.ConfigPlayer)value, reader);
             case  39:
                 return Read((global::FOX3api.ConfigPlayerLeague)value, reader);
             case  40:
                 return Read((global::FOX3api.ConfigPlayerNationality)value, reader);
             case  41:
                 return Read((global::FOX3api.ConfigPlayerParameterRarity)value, reader);
             case  42:
                 return Read((global::FOX3api.ConfigPlayerPosition)value, reader);
             case  43:
                 return Read((global::FOX3api.ConfigPlayerPositionGroup)value, reader);
             case  44:
                 return Read((global::FOX3api.ConfigPlayerPositionSubGroup)value, reader);
             case  45:
                 return Read((global::FOX3api.ConfigActionType)value, reader);
             case  46:
                 return Read((global::FOX3api.ConfigBackgroundParams)value, reader);
             case  47:
                 return Read((global::FOX3api.ConfigBasicScene)value, reader);
             case  48:
                 // ConfigBasicScene, ConfigScene and ConfigInitialScene take three consecutive
                 // keys, 47 to 49. Any value of a type unrelated to ConfigScene fails this cast
                 // with InvalidCastException before Read is reached.
                 return Read((global::FOX3api.ConfigScene)value, reader);
             case  49:
                 return Read((global::FOX3api.ConfigInitialScene)value, reader);
             case  50:
                 return Read((global::FOX3api.ConfigBGM)value, reader);
             case  51:
                 return Read((global::FOX3api.ConfigChallengeSpecialEffect)value, reader);
             case  52:
                 return Read((global::FOX3api.ConfigChallengeSpecialTurns)value, reader);
             case  53:
                 return Read((global::FOX3api.ConfigPlayerRewards)value, reader);
             case  54:
                 return Read((global::FOX3api.ConfigPlayerTableReward)value, reader);
             case  55:
                 return Read((global::FOX3api.ConfigPlayerTeam)value, reader);
             case  56:
                 return Read((global::FOX3api.ConfigPresentBoxExpiration)value, reader);
             case  57:
                 return Read((global::FOX3api.ConfigPvpLeagueDefinition)value, reader);
             case  58:
                 return Read((global::FOX3api.ConfigChallengeStory)value, reader);
             case  59:
                 return Read((global::FOX3api.ConfigChallengeSuccessCoeff)value, reader);
             case  60:
                 return Read((global::FOX3api.ConfigKadaiItemRarity)value, reader);
             case  61:
                 return Read((global::FOX3api.ConfigPvpRewardsByRank)value, reader);
             case  62:
                 return Read((global::FOX3api.ConfigClientParams)value, reader);
             case  63:
                 return Read((global::FOX3api.ConfigDefaultUserName)value, reader);
             case  64:
                 return Read((global::FOX3api.ConfigPvpLeagueDetail)value, reader);
             case  65:
                 return Read((global::FOX3api.ConfigPvpLeagueDivision)value, reader);
             case  66:
                 return Read((global::FOX3api.ConfigEventToSE)value, reader);
             case  67:
                 return Read((global::FOX3api.ConfigKadaiItem)value, reader);
             case  68:
                 return Read((global::FOX3api.ConfigExtraJunkPlayers)value, reader);
             case  69:
                 return Read((global::FOX3api.ConfigFormationDefinition)value, reader);
             case  70:
                 return Read((global::FOX3api.ConfigPvpSeason)value, reader);
             case  71:
                 // A null value here reaches the ConfigTutorialTrainingSteps overload as null.
                 // Whether Read then builds a new instance is decided by that overload, not by
                 // this switch.
                 return Read((global::FOX3api.ConfigTutorialTrainingSteps)value, reader);
             case  72:
                 return Read((global::FOX3api.ConfigTrainingSettings)value, reader);
             case  73:
                 return Read((global::FOX3api.ConfigTournamentName)value, reader);
             case  74:
                 return Read((global::FOX3api.ConfigTeamTactic)value, reader);
             case  75:
                 return Read((global::FOX3api.ConfigTeamItemPlayers)value, reader);
             case  76:
                 return Read((global::FOX3api.ConfigPvpStadium)value, reader);
             case  77:
                 return Read((global::FOX3api.ConfigGrowthType)value, reader);
             case  78:
                 return Read((global::FOX3api.ConfigHelpItem)value, reader);
             case  79:
                 return Read((global::FOX3api.ConfigInitialItem)value, reader);
             case  80:
                 return Read((global::FOX3api.ConfigInitialPresent)value, reader);
             case  81:
                 return Read((global::FOX3api.ConfigInitialUser)value, reader);
             case  82:
                 return Read((global::FOX3api.ConfigItem)value, reader);
             case  83:
                 return Read((global::FOX3api.ConfigIncreaseAttributeItem)value, reader);
             case  84:
                 return Read((global::FOX3api.ConfigRecoveryItem)value, reader);
             case  85:
                 return Read((global::FOX3api.ConfigPlayerItem)value, reader);
             case  86:
                 return Read((global::FOX3api.ConfigGachaTicketItem)value, reader);
             case  87:
                 return Read((global::FOX3api.ConfigCurrencyItem)value, reader);
             case  88:
                 return Read((global::FOX3api.ConfigPointItem)value, reader);
             case  89:
                 return Read((global::FOX3api.ConfigClubEmblemItem)value, reader);
             case  90:
                 return Read((global::FOX3api.ConfigLeagueEmblemItem)value, reader);
             case  91:
                 return Read((global::FOX3api.ConfigExpireRecoveryItem)value, reader);
             case  92:
                 return Read((global::FOX3api.ConfigItemReward)value, reader);
             case  93:
                 return Read((global::FOX3api.ConfigItemRewards)value, reader);
             case  94:
                 return Read((global::FOX3api.ConfigItemTableReward)value, reader);
             case  95:
                 return Read((global::FOX3api.ConfigTacticPoint)value, reader);
             case  96:
                 return Read((global::FOX3api.ConfigKadaiCondition)value, reader);
             case  97:
                 return Read((global::FOX3api.ConfigKadaiFilter)value, reader);
             case  98:
                 return Read((global::FOX3api.ConfigShopItem)value, reader);
             case  99:
                 return Read((global::FOX3api.ConfigSelectionInfo)value, reader);
             case  100:
                 return Read((global::FOX3api.ConfigSE)value, reader);
             case  101:
                 return Read((global::FOX3api.ConfigScreenTopNotice)value, reader);
             case  102:
                 return Read((global::FOX3api.ConfigScreenToBGM)value, reader);
             case  103:
                 return Read((global::FOX3api.ConfigRarity)value, reader);
             case  104:
                 // ConfigRangeRewards at key 2 and ConfigRangeRewardTable at key 104 are distinct
                 // types with distinct keys. Both go through the same unguarded cast pattern.
                 return Read((global::FOX3api.ConfigRangeRewardTable)value, reader);
             case  105:
                 return Read((global::FOX3api.ConfigQuests)value, reader);
             case  106:
                 return Read((global::FOX3api.ConfigChallengeCoeff)value, reader);
             case  107:
                 // ConfigGoogleItem at key 107 and ConfigAppleItem at key 111 sit apart from the
                 // item block at keys 82 to 94, yet they are dispatched in exactly the same way.
                 return Read((global::FOX3api.ConfigGoogleItem)value, reader);
             case  108:
                 return Read((global::FOX3api.ConfigPersonalSkill)value, reader);
             case  109:
                 return Read((global::FOX3api.ConfigLink)value, reader);
             case  110:
                 return Read((global::FOX3api.ConfigCaptainSkill)value, reader);
             case  111:
                 return Read((global::FOX3api.ConfigAppleItem)value, reader);
             case  112:
                 // Keys 112 to 114 leave the FOX3api namespace for types in the global namespace.
                 // The global:: prefix keeps each cast bound to those types even if FOX3api
                 // declared a type with the same name, which the using directive would otherwise
                 // bring into scope.
                 return Read((global::MasterDatabase)value, reader);
             case  113:
                 // VersionDatabase and ServerMasterDatabase follow MasterDatabase with the same
                 // unguarded cast. A null value passes to Read unchanged only if the target is a
                 // reference type.
                 return Read((global::VersionDatabase)value, reader);
             case  114:
                 return Read((global::ServerMasterDatabase)value, reader);
             case  115:
                 // UnityEngine.Vector3 is a struct, and unboxing a null reference to a struct
                 // throws NullReferenceException. Null is therefore replaced with
                 // default(Vector3), all components zero, before reading. The same guard appears
                 // on every value-type case below.
                 if(value != null) return Read((global::UnityEngine.Vector3)value, reader);
                 else return Read(default(global::UnityEngine.Vector3), reader);
             case  116:
                 // UnityMatrix4x4 is unboxed, so a null value would throw without the guard. With
                 // the guard, Read starts from a matrix of all zeros, which is not the identity
                 // matrix.
                 if(value != null) return Read((global::UnityMatrix4x4)value, reader);
                 else return Read(default(global::UnityMatrix4x4), reader);
             case  117:
                 // KeyValuePair is a struct, so it needs the null guard. Its default has a null
                 // string key and a default TransformData value. Because a KeyValuePair cannot be
                 // changed once built, the pair Read returns, not the incoming one, is the result.
                 if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.String, global::TransformData>)value, reader);
                 else return Read(default(global::System.Collections.Generic.KeyValuePair<System.String, global::TransformData>), reader);
             case  118:
                 // Dictionary entries keyed by string. The default pair used for null has a null
                 // key, so the key only exists once Read has filled it in.
                 if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.String, global::StadiumData>)value, reader);
                 else return Read(default(global::System.Collections.Generic.KeyValuePair<System.String, global::StadiumData>), reader);
             // Gacha3DData sits between the guarded pair cases but has no guard. null goes into
             // the cast as is, so this works only if Gacha3DData is a reference type.
             case  119:
                 return Read((global::Gacha3DData)value, reader);
             case  120:
                 if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.String, global::BitmapFontData>)value, reader);
                 else return Read(default(global::System.Collections.Generic.KeyValuePair<System.String, global::BitmapFontData>), reader);
             case  121:
                 // The value side is a List<VersionManagerItem>. In the default pair that list is
                 // null, not empty.
                 if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.String, global::System.Collections.Generic.List<global::VersionManagerItem>>)value, reader);
                 else return Read(default(global::System.Collections.Generic.KeyValuePair<System.String, global::System.Collections.Generic.List<global::VersionManagerItem>>), reader);
             case  122:
                 // The guarded form repeats the full generic type twice. Both copies must name the
                 // same KeyValuePair instantiation, or the null path and the non-null path would
                 // call different Read overloads.
                 if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.String, System.String>)value, reader);
                 else return Read(default(global::System.Collections.Generic.KeyValuePair<System.String, System.String>), reader);
             case  123:
                 // Unboxing demands the exact instantiation. A boxed KeyValuePair<string, long>
                 // passed under this key throws InvalidCastException even though the key type
                 // matches.
                 if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.String, System.Int32>)value, reader);
                 else return Read(default(global::System.Collections.Generic.KeyValuePair<System.String, System.Int32>), reader);
             case  124:
                 // ConfigBaseLocalization sits among the pair cases but uses a plain cast with no
                 // guard, so null is handed to its Read overload unchanged.
                 return Read((global::FOX3api.ConfigBaseLocalization)value, reader);
             case  125:
                 // An int-keyed pair. Its default has key 0, so a null value starts from key 0,
                 // not from a missing key.
                 if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.Int32, global::ClientTeamKit>)value, reader);
                 else return Read(default(global::System.Collections.Generic.KeyValuePair<System.Int32, global::ClientTeamKit>), reader);
             case  126:
                 return Read((global::FOX3api.ClientLocalizedStrings)value, reader);
             case  127:
                 // TransformData is unboxed here under the null guard, so it is a value type. The
                 // StadiumData case further down has no guard and is a plain class cast.
                 if(value != null) return Read((global::TransformData)value, reader);
                 else return Read(default(global::TransformData), reader);
             case  128:
                 // Key 118 reads a pair that holds a StadiumData, and this key reads a StadiumData
                 // on its own. The two keys must stay distinct even though they share the type.
                 return Read((global::StadiumData)value, reader);
             case  129:
                 return Read((global::Gacha3DLightingData)value, reader);
             case  130:
                 return Read((global::AmbientLightingData)value, reader);
             case  131:
                 return Read((global::BitmapFontData)value, reader);
             case  132:
                 // VersionManagerItem appears under three keys: on its own here, as the list
                 // element in the pair at key 121, and through its nested Status type at key 173.
                 // Each names a different type, so none can share a case.
                 return Read((global::VersionManagerItem)value, reader);
             case  133:
                 // ConfigBaseObject at key 133 and ConfigBaseObject2 at key 140 are separate
                 // types. Code for one cannot be reused for the other by changing only the key.
                 return Read((global::FOX3api.ConfigBaseObject)value, reader);
             case  134:
                 return Read((global::FOX3api.ConfigPvpStatic)value, reader);
             case  135:
                 return Read((global::FOX3api.ConfigCardLevelsPerRarity)value, reader);
             case  136:
                 return Read((global::FOX3api.ConfigFormationParameters)value, reader);
             case  137:
                 return Read((global::FOX3api.ConfigChallengeTickets)value, reader);
             case  138:
                 return Read((global::FOX3api.ConfigStamina)value, reader);
             case  139:
                 return Read((global::FOX3api.ConfigGachaTicketExpiration)value, reader);
             case  140:
                 return Read((global::FOX3api.ConfigBaseObject2)value, reader);
             case  141:
                 return Read((global::FOX3api.ConfigChallengePower)value, reader);
             case  142:
                 return Read((global::FOX3api.ConfigGroupKadaiLimit)value, reader);
             case  143:
                 return Read((global::FOX3api.ConfigKadaiXP)value, reader);
             case  144:
                 return Read((global::FOX3api.ConfigDefaultMatchExperience)value, reader);
             case  145:
                 return Read((global::FOX3api.ConfigFieldSquares)value, reader);
             case  146:
                 return Read((global::FOX3api.ConfigLimitBreak)value, reader);
             case  147:
                 return Read((global::FOX3api.ConfigLimitBreakCoefficient)value, reader);
             case  148:
                 return Read((global::FOX3api.ConfigRebirthCostGradeCoefficient)value, reader);
             case  149:
                 return Read((global::FOX3api.ConfigRebirthCostStarsCoefficient)value, reader);
             case  150:
                 return Read((global::FOX3api.ConfigRebirthEffect)value, reader);
             case  151:
                 return Read((global::FOX3api.ConfigRebirthMaterialGradeCoefficient)value, reader);
             case  152:
                 return Read((global::FOX3api.ConfigRebirthMaterialStarsCoefficient)value, reader);
             case  153:
                 return Read((global::FOX3api.ConfigRebirthParameters)value, reader);
             case  154:
                 return Read((global::FOX3api.ConfigRebirthTargetGradeCoefficient)value, reader);
             case  155:
                 return Read((global::FOX3api.ConfigRebirthTargetStarsCoefficient)value, reader);
             case  156:
                 return Read((global::FOX3api.ConfigTrainingBase)value, reader);
             case  157:
                 return Read((global::FOX3api.ConfigTrainingRarityBonus)value, reader);
             case  158:
                 return Read((global::FOX3api.ConfigTrainingSkillLottery)value, reader);
             case  159:
                 return Read((global::FOX3api.ConfigTransferBonusItem)value, reader);
             case  160:
                 return Read((global::FOX3api.ConfigTransferDropRate)value, reader);
             case  161:
                 return Read((global::FOX3api.ConfigTransferKadaiTrainingPoints)value, reader);
             case  162:
                 return Read((global::FOX3api.ConfigTransferTrainingPoints)value, reader);
             case  163:
                 // ClientTeamKit also appears as the value of the int-keyed pair at key 125. This
                 // key reads a kit on its own, with no null guard.
                 return Read((global::ClientTeamKit)value, reader);
             case  164:
                 // UnityVector3 is a different type from UnityEngine.Vector3 at key 115. A boxed
                 // UnityEngine.Vector3 passed under this key throws InvalidCastException, because
                 // unboxing needs the exact type.
                 if(value != null) return Read((global::UnityVector3)value, reader);
                 else return Read(default(global::UnityVector3), reader);
             case  165:
                 if(value != null) return Read((global::UnityQuaternion)value, reader);
                 else return Read(default(global::UnityQuaternion), reader);
             case  166:
                 // StadiumLightingData, UnityRenderSettings and UnityLightmapSettings are cast
                 // with no null guard. A null value therefore reaches Read only if these are
                 // reference types.
                 return Read((global::StadiumLightingData)value, reader);
             case  167:
                 if(value != null) return Read((global::UnityColor)value, reader);
                 else return Read(default(global::UnityColor), reader);
             case  168:
                 return Read((global::UnityRenderSettings)value, reader);
             case  169:
                 return Read((global::UnityLightmapSettings)value, reader);
             case  170:
                 // String-keyed pair holding ModelLightmapData. The whole pair is unboxed into a
                 // local copy before Read sees it, so the caller's boxed pair is left as it was.
                 if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.String, global::ModelLightmapData>)value, reader);
                 else return Read(default(global::System.Collections.Generic.KeyValuePair<System.String, global::ModelLightmapData>), reader);
             case  171:
                 // A boxed KeyValuePair<string, double> does not unbox to this string-to-float
                 // pair. It throws InvalidCastException instead of being converted.
                 if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.String, System.Single>)value, reader);
                 else return Read(default(global::System.Collections.Generic.KeyValuePair<System.String, System.Single>), reader);
             case  172:
                 // Key 172 reads BitmapGlyphData as the value of an int-keyed pair, and key 222
                 // reads it on its own. Both keys must be kept in step with the model.
                 if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.Int32, global::BitmapGlyphData>)value, reader);
                 else return Read(default(global::System.Collections.Generic.KeyValuePair<System.Int32, global::BitmapGlyphData>), reader);
             case  173:
                 // From here to key 189 the targets are enums, which are value types. A null value
                 // becomes default, the enum's zero value, whether or not the enum names a member
                 // for zero.
                 if(value != null) return Read((global::VersionManagerItem.Status)value, reader);
                 else return Read(default(global::VersionManagerItem.Status), reader);
             case  174:
                 // ConfigBalance is in the FOX3api namespace but is guarded like a value type,
                 // unlike the class cases above. Taking the guard away would make a null value
                 // throw.
                 if(value != null) return Read((global::FOX3api.ConfigBalance)value, reader);
                 else return Read(default(global::FOX3api.ConfigBalance), reader);
             case  175:
                 // The guarded cases from 173 to 189 are repeated in the helpers _173 to _189
                 // below, with identical casts and defaults. Changing a type or its null rule here
                 // without the matching helper leaves the two paths disagreeing.
                 if(value != null) return Read((global::FOX3api.ConfigPlayerPrimaryParameter)value, reader);
                 else return Read(default(global::FOX3api.ConfigPlayerPrimaryParameter), reader);
             case  176:
                 if(value != null) return Read((global::FOX3api.ConfigScreenEffectType)value, reader);
                 else return Read(default(global::FOX3api.ConfigScreenEffectType), reader);
             case  177:
                 // ConfigSide and the cases after it each name one type twice, once in the unbox
                 // and once in default. Keeping the two in agreement is what makes null and
                 // non-null values reach the same Read overload.
                 if(value != null) return Read((global::FOX3api.ConfigSide)value, reader);
                 else return Read(default(global::FOX3api.ConfigSide), reader);
             case  178:
                 if(value != null) return Read((global::FOX3api.ChallengeSpecialEffectType)value, reader);
                 else return Read(default(global::FOX3api.ChallengeSpecialEffectType), reader);
             case  179:
                 if(value != null) return Read((global::FOX3api.ChallengeSpecialConditionType)value, reader);
                 else return Read(default(global::FOX3api.ChallengeSpecialConditionType), reader);
             case  180:
                 if(value != null) return Read((global::FOX3api.ConfigAbilityType)value, reader);
                 else return Read(default(global::FOX3api.ConfigAbilityType), reader);
             case  181:
                 if(value != null) return Read((global::FOX3api.SuccessType)value, reader);
                 else return Read(default(global::FOX3api.SuccessType), reader);
             case  182:
                 if(value != null) return Read((global::FOX3api.ConfigMatchActivityType)value, reader);
                 else return Read(default(global::FOX3api.ConfigMatchActivityType), reader);
             case  183:
                 if(value != null) return Read((global::FOX3api.ConfigCurrencyType)value, reader);
                 else return Read(default(global::FOX3api.ConfigCurrencyType), reader);
             case  184:
                 if(value != null) return Read((global::FOX3api.ConfigRecoveryType)value, reader);
                 else return Read(default(global::FOX3api.ConfigRecoveryType), reader);
             case  185:
                 if(value != null) return Read((global::FOX3api.ConfigIncreaseAttributeType)value, reader);
                 else return Read(default(global::FOX3api.ConfigIncreaseAttributeType), reader);
             case  186:
                 // ConfigPoint is unboxed under the guard like its neighbours, so the guarded
                 // pattern would break if ConfigPoint were changed to a class.
                 if(value != null) return Read((global::FOX3api.ConfigPoint)value, reader);
                 else return Read(default(global::FOX3api.ConfigPoint), reader);
             case  187:
                 if(value != null) return Read((global::FOX3api.ConfigKadaiOperatorType)value, reader);
                 else return Read(default(global::FOX3api.ConfigKadaiOperatorType), reader);
             case  188:
                 if(value != null) return Read((global::FOX3api.ConfigKadaiArithmeticOperator)value, reader);
                 else return Read(default(global::FOX3api.ConfigKadaiArithmeticOperator), reader);
             case  189:
                 if(value != null) return Read((global::FOX3api.ConfigKadaiConditionOperand)value, reader);
                 else return Read(default(global::FOX3api.ConfigKadaiConditionOperand), reader);
             case  190:
                 // Keys 190 to 219, and the other underscore-numbered calls below, hand the raw
                 // object to a static helper. Any cast or null handling for those types happens
                 // inside the helper, not here.
                 return _190(value, reader);
             case  191:
                 return _191(value, reader);
             case  192:
                 return _192(value, reader);
             case  193:
                 return _193(value, reader);
             case  194:
                 return _194(value, reader);
             case  195:
                 return _195(value, reader);
             case  196:
                 return _196(value, reader);
             case  197:
                 return _197(value, reader);
             case  198:
                 return _198(value, reader);
             case  199:
                 return _199(value, reader);
             case  200:
                 return _200(value, reader);
             case  201:
                 return _201(value, reader);
             case  202:
                 return _202(value, reader);
             case  203:
                 return _203(value, reader);
             case  204:
                 return _204(value, reader);
             case  205:
                 return _205(value, reader);
             case  206:
                 return _206(value, reader);
             case  207:
                 return _207(value, reader);
             case  208:
                 return _208(value, reader);
             case  209:
                 return _209(value, reader);
             case  210:
                 return _210(value, reader);
             case  211:
                 return _211(value, reader);
             case  212:
                 return _212(value, reader);
             case  213:
                 return _213(value, reader);
             case  214:
                 return _214(value, reader);
             case  215:
                 return _215(value, reader);
             case  216:
                 return _216(value, reader);
             case  217:
                 return _217(value, reader);
             case  218:
                 return _218(value, reader);
             case  219:
                 return _219(value, reader);
             case  220:
                 // Keys between the helper calls still dispatch directly. These are class types,
                 // and null passes through the cast unchanged.
                 return Read((global::LightmapPathData)value, reader);
             case  221:
                 // Keys 221, 223, 225 to 228, 230 and 231 call helpers, between direct casts at
                 // 220, 222, 224, 229 and 232. Moving a key from one form to the other moves its
                 // type check and null handling.
                 return _221(value, reader);
             case  222:
                 return Read((global::BitmapGlyphData)value, reader);
             case  223:
                 return _223(value, reader);
             case  224:
                 // ClientKit at 224, ClientKitPiece at 229 and ClientKitHotspot at 232 use
                 // unguarded casts. Each passes null into its Read overload as it arrives.
                 return Read((global::ClientKit)value, reader);
             case  225:
                 return _225(value, reader);
             case  226:
                 return _226(value, reader);
             case  227:
                 return _227(value, reader);
             case  228:
                 return _228(value, reader);
             case  229:
                 return Read((global::ClientKitPiece)value, reader);
             case  230:
                 return _230(value, reader);
             case  231:
                 return _231(value, reader);
             case  232:
                 // 232 is the highest key in the switch, so any larger key skips every case.
                 return Read((global::ClientKitHotspot)value, reader);
            }
            // Any key with no case, including negative keys or keys above 232, falls out of the
            // switch and returns null instead of throwing. A caller cannot tell this null apart
            // from a Read that returned null.
            return null;
        }

        /// <summary>
        /// Same behaviour as case 115 in the switch, as a standalone static helper. A change to the
        /// null handling in one place has to be made in the other as well, or the two paths will
        /// treat null differently.
        /// </summary>
        internal static object _115(object value, global::ProtoBuf.ProtoReader reader)
        {
            // Unboxing requires the boxed type to be exactly Vector3. A boxed value of any other
            // struct throws InvalidCastException even if its layout looks the same.
            if(value != null) return Read((global::UnityEngine.Vector3)value, reader);
            // Reached only when value is null. Read then starts from (0, 0, 0), and its return
            // value is the only result, because nothing is written back to value.
            return Read(default(global::UnityEngine.Vector3), reader);
        }

        /// <summary>
        /// UnityMatrix4x4 is unboxed, so it is a struct. When value is null, reading starts from
        /// default, where every element is zero.
        /// </summary>
        internal static object _116(object value, global::ProtoBuf.ProtoReader reader)
        {
            // The unbox copies the matrix out of its box, so Read works on a copy and the caller's
            // boxed object keeps its old contents. The caller must use the returned object.
            if(value != null) return Read((global::UnityMatrix4x4)value, reader);
            return Read(default(global::UnityMatrix4x4), reader);
        }

        /// <summary>
        /// Helper for the string-to-TransformData pair. On null it starts from a pair whose key is
        /// null and whose value is default(TransformData).
        /// </summary>
        internal static object _117(object value, global::ProtoBuf.ProtoReader reader)
        {
            // Because this helper is static, the Read overloads it calls must be static as well.
            // The same holds for every helper below.
            if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.String, global::TransformData>)value, reader);
            return Read(default(global::System.Collections.Generic.KeyValuePair<System.String, global::TransformData>), reader);
        }

        /// <summary>
        /// Helper for string-to-StadiumData pairs, the same as case 118. On null it starts from a
        /// pair with a null key and default(StadiumData) as its value.
        /// </summary>
        internal static object _118(object value, global::ProtoBuf.ProtoReader reader)
        {
            if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.String, global::StadiumData>)value, reader);
            return Read(default(global::System.Collections.Generic.KeyValuePair<System.String, global::StadiumData>), reader);
        }

        /// <summary>
        /// Helper for the string-to-BitmapFontData pair. The default pair holds a null key and a
        /// null font entry.
        /// </summary>
        internal static object _120(object value, global::ProtoBuf.ProtoReader reader)
        {
            // Unboxing copies the pair, but BitmapFontData inside it is copied only as whatever
            // the field holds. For a reference type, that is the same object the caller's pair
            // refers to.
            if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.String, global::BitmapFontData>)value, reader);
            return Read(default(global::System.Collections.Generic.KeyValuePair<System.String, global::BitmapFontData>), reader);
        }

        /// <summary>
        /// Helper for the string-to-List&lt;VersionManagerItem&gt; pair. In the default pair the
        /// list is null, not an empty list.
        /// </summary>
        internal static object _121(object value, global::ProtoBuf.ProtoReader reader)
        {
            // Copying the pair copies only the reference to the list. Read and the caller's boxed
            // pair therefore still point to the same List instance.
            if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.String, global::System.Collections.Generic.List<global::VersionManagerItem>>)value, reader);
            return Read(default(global::System.Collections.Generic.KeyValuePair<System.String, global::System.Collections.Generic.List<global::VersionManagerItem>>), reader);
        }

        /// <summary>
        /// Helper for string-to-string pairs. In the default both the key and the value are null.
        /// </summary>
        internal static object _122(object value, global::ProtoBuf.ProtoReader reader)
        {
            // Both the key type and the value type are string, and a boxed pair of any other
            // instantiation fails the unbox before Read runs.
            if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.String, System.String>)value, reader);
            return Read(default(global::System.Collections.Generic.KeyValuePair<System.String, System.String>), reader);
        }

        /// <summary>
        /// Helper for string-to-int pairs. The default is a null key with the value 0.
        /// </summary>
        internal static object _123(object value, global::ProtoBuf.ProtoReader reader)
        {
            if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.String, System.Int32>)value, reader);
            return Read(default(global::System.Collections.Generic.KeyValuePair<System.String, System.Int32>), reader);
        }

        /// <summary>
        /// Helper for int-to-ClientTeamKit pairs. The default is key 0 with a null kit.
        /// </summary>
        internal static object _125(object value, global::ProtoBuf.ProtoReader reader)
        {
            // The key type must be exactly Int32. A pair keyed by long or short with the same
            // ClientTeamKit value throws InvalidCastException.
            if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.Int32, global::ClientTeamKit>)value, reader);
            return Read(default(global::System.Collections.Generic.KeyValuePair<System.Int32, global::ClientTeamKit>), reader);
        }

        /// <summary>
        /// TransformData is unboxed under the null guard here, matching case 127 in the switch.
        /// </summary>
        internal static object _127(object value, global::ProtoBuf.ProtoReader reader)
        {
            // Because value is unboxed, TransformData is copied before Read sees it. The boxed
            // TransformData held by the caller keeps its old fields.
            if(value != null) return Read((global::TransformData)value, reader);
            return Read(default(global::TransformData), reader);
        }

        /// <summary>
        /// UnityVector3, UnityQuaternion and UnityColor are unboxed in these helpers, so each must
        /// be a struct. On null, reading starts with every field at zero. For a quaternion that
        /// means all four components are 0, which is not the identity rotation (0, 0, 0, 1).
        /// </summary>
        internal static object _164(object value, global::ProtoBuf.ProtoReader reader)
        {
            if(value != null) return Read((global::UnityVector3)value, reader);
            return Read(default(global::UnityVector3), reader);
        }

        /// <summary>
        /// Helper for UnityQuaternion, written like case 165. A boxed UnityVector3, or any type
        /// other than UnityQuaternion, throws InvalidCastException at the unbox before Read runs.
        /// </summary>
        internal static object _165(object value, global::ProtoBuf.ProtoReader reader)
        {
            if(value != null) return Read((global::UnityQuaternion)value, reader);
            return Read(default(global::UnityQuaternion), reader);
        }

        /// <summary>
        /// The default UnityColor has every channel at 0, including alpha, so it is fully
        /// transparent black.
        /// </summary>
        internal static object _167(object value, global::ProtoBuf.ProtoReader reader)
        {
            if(value != null) return Read((global::UnityColor)value, reader);
            return Read(default(global::UnityColor), reader);
        }

        /// <summary>
        /// Helper for string-to-ModelLightmapData pairs. The default is a null key with the default
        /// value for ModelLightmapData.
        /// </summary>
        internal static object _170(object value, global::ProtoBuf.ProtoReader reader)
        {
            // The default pair's ModelLightmapData value is null if the type is a reference type,
            // or zeroed if it is a struct. Read receives that default either way.
            if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.String, global::ModelLightmapData>)value, reader);
            return Read(default(global::System.Collections.Generic.KeyValuePair<System.String, global::ModelLightmapData>), reader);
        }

        /// <summary>
        /// Helper for string-to-float pairs. The default is a null key with 0f.
        /// </summary>
        internal static object _171(object value, global::ProtoBuf.ProtoReader reader)
        {
            // In the default pair the float is exactly 0f, so an entry whose real value is 0f
            // looks the same as an unfilled one until Read fills in the key.
            if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.String, System.Single>)value, reader);
            return Read(default(global::System.Collections.Generic.KeyValuePair<System.String, System.Single>), reader);
        }

        /// <summary>
        /// Helper for int-to-BitmapGlyphData pairs. The default pair has key 0.
        /// </summary>
        internal static object _172(object value, global::ProtoBuf.ProtoReader reader)
        {
            // The default pair has key 0. An unfilled pair and a real entry for glyph key 0
            // therefore share the same key value.
            if(value != null) return Read((global::System.Collections.Generic.KeyValuePair<System.Int32, global::BitmapGlyphData>)value, reader);
            return Read(default(global::System.Collections.Generic.KeyValuePair<System.Int32, global::BitmapGlyphData>), reader);
        }

        /// <summary>
        /// VersionManagerItem.Status is nested in VersionManagerItem and is read as a value type.
        /// On null it starts from its zero value.
        /// </summary>
        internal static object _173(object value, global::ProtoBuf.ProtoReader reader)
        {
            // Status is named through VersionManagerItem. Moving the enum out of that type breaks
            // this helper and case 173 alike.
            if(value != null) return Read((global::VersionManagerItem.Status)value, reader);
            return Read(default(global::VersionManagerItem.Status), reader);
        }

        /// <summary>
        /// ConfigBalance helper, the same as case 174. It is unboxed, so it must stay a value type
        /// for the cast to compile as written.
        /// </summary>
        internal static object _174(object value, global::ProtoBuf.ProtoReader reader)
        {
            if(value != null) return Read((global::FOX3api.ConfigBalance)value, reader);
            return Read(default(global::FOX3api.ConfigBalance), reader);
        }

        /// <summary>
        /// Helper for ConfigPlayerPrimaryParameter, matching case 175 in the switch with the same
        /// null-to-default rule.
        /// </summary>
        internal static object _175(object value, global::ProtoBuf.ProtoReader reader)
        {
            if(value != null) return Read((global::FOX3api.ConfigPlayerPrimaryParameter)value, reader);
            return Read(default(global::FOX3api.ConfigPlayerPrimaryParameter), reader);
        }

        /// <summary>
        /// The enum helpers from 175 to 189 each unbox to their own enum type. If null is passed,
        /// the zero value is read instead.
        /// </summary>
        internal static object _176(object value, global::ProtoBuf.ProtoReader reader)
        {
            if(value != null) return Read((global::FOX3api.ConfigScreenEffectType)value, reader);
            return Read(default(global::FOX3api.ConfigScreenEffectType), reader);
        }

        /// <summary>
        /// Helpers 177 to 189 differ only in the type named in the cast and in default. Each helper
        /// must name the same type in both lines, or its two branches call different Read
        /// overloads.
        /// </summary>
        internal static object _177(object value, global::ProtoBuf.ProtoReader reader)
        {
            if(value != null) return Read((global::FOX3api.ConfigSide)value, reader);
            return Read(default(global::FOX3api.ConfigSide), reader);
        }

        /// <summary>
        /// ChallengeSpecialEffectType at 178 and ChallengeSpecialConditionType at 179 are separate
        /// types, so their helpers cannot be merged.
        /// </summary>
        internal static object _178(object value, global::ProtoBuf.ProtoReader reader)
        {
            if(value != null) return Read((global::FOX3api.ChallengeSpecialEffectType)value, reader);
            return Read(default(global::FOX3api.ChallengeSpecialEffectType), reader);
        }

        internal static object _179(object value, global::ProtoBuf.ProtoReader reader)
        {
            if(value != null) return Read((global::FOX3api.ChallengeSpecialConditionType)value, reader);
            return Read(default(global::FOX3api.ChallengeSpecialConditionType), reader);
        }

        internal static object _180(object value, global::ProtoBuf.ProtoReader reader)
        {
            if(value != null) return Read((global::FOX3api.ConfigAbilityType)value, reader);
            return Read(default(global::FOX3api.ConfigAbilityType), reader);
        }

        /// <summary>
        /// SuccessType has no Config prefix but sits in the same FOX3api block. Its helper number
        /// matches its key, 181, in the switch.
        /// </summary>
        internal static object _181(object value, global::ProtoBuf.ProtoReader reader)
        {
            if(value != null) return Read((global::FOX3api.SuccessType)value, reader);
            return Read(default(global::FOX3api.SuccessType), reader);
        }

        internal static object _182(object value, global::ProtoBuf.ProtoReader reader)
        {
            if(value != null) return Read((global::FOX3api.ConfigMatchActivityType)value, reader);
            return Read(default(global::FOX3api.ConfigMatchActivityType), reader);
        }

        internal static object _183(object value, global::ProtoBuf.ProtoReader reader)
        {
            if(value != null) return Read((global::FOX3api.ConfigCurrencyType)value, reader);
            return Read(default(global::FOX3api.ConfigCurrencyType), reader);
        }

        internal static object _184(object value, global::ProtoBuf.ProtoReader reader)
        {
            // Each helper returns Read's result directly, with no wrapping, logging or exception
            // handling. A failure inside Read reaches the caller unchanged.
            if(value != null) return Read((global::FOX3api.ConfigRecoveryType)value, reader);
            return Read(default(global::FOX3api.ConfigRecoveryType), reader);
        }

        internal static object _185(object value, global::ProtoBuf.ProtoReader reader)
        {
            if(value != null) return Read((global::FOX3api.ConfigIncreaseAttributeType)value, reader);
            return Read(default(global::FOX3api.ConfigIncreaseAttributeType), reader);
        }

        internal static object _186(object value, global::ProtoBuf.ProtoReader reader)
        {
            if(value != null) return Read((global::FOX3api.ConfigPoint)value, reader);
            return Read(default(global::FOX3api.ConfigPoint), reader);
        }

        /// <summary>
        /// Keys 187, 188 and 189 run in sequence, and each helper holds the same two-line guard
        /// with its own type.
        /// </summary>
        internal static object _187(object value, global::ProtoBuf.ProtoReader reader)
        {
            if(value != null) return Read((global::FOX3api.ConfigKadaiOperatorType)value, reader);
            return Read(default(global::FOX3api.ConfigKadaiOperatorType), reader);
        }

        internal static object _188(object value, global::ProtoBuf.ProtoReader reader)
        {
            if(value != null) return Read((global::FOX3api.ConfigKadaiArithmeticOperator)value, reader);
            return Read(default(global::FOX3api.ConfigKadaiArithmeticOperator), reader);
        }

        internal static object _189(object value, global::ProtoBuf.ProtoReader reader)
        {
            // Last of the null-to-default paths that begin at _115. Like the others, it returns
            // Read's result without further handling.
            if(value != null) return Read((global::FOX3api.ConfigKadaiConditionOperand)value, reader);
            return Read(default(global::FOX3api.ConfigKadaiConditionOperand), reader);
        }
}
