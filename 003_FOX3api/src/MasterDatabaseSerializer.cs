/*
 * Reads and writes the master and version databases in protocol buffers wire format through
 * protobuf-net's ProtoWriter and ProtoReader, with one hand-written Write or Read method per type
 * instead of reflection. The static constructor fills one lookup table that gives each supported
 * type an integer key. Each Write method checks the exact runtime type and emits every non-null
 * member under its own field number, calling the matching overload for nested items. Read loops
 * over field headers, creates the target when the first field arrives, merges repeated runs into
 * existing arrays and dictionaries, and skips unknown fields. Field numbers 30, 40, 70, 80, 90,
 * 100 and 101 must stay the same in Write and Read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MasterDatabaseSerializer : TypeModel
{
    /// <summary>
    /// Maps each supported runtime type to an integer key. Keys are unique per type but not per
    /// number: several types share a number. It is filled once in the static constructor and only
    /// read afterwards, so a type must be added there before it can be looked up.
    /// </summary>
    private static readonly Dictionary<Type, int> knownTypes;
    /// <summary>
    /// A public parameterless constructor, so the model can be created with new; it holds no
    /// per-instance state, because the table and every Write and Read method are static.
    /// </summary>
    public MasterDatabaseSerializer()
    {
    }
    /// <summary>
    /// Runs once before the first use of the class and builds the whole lookup table.
    /// Dictionary.Add throws ArgumentException if the same Type appears twice, so a duplicated line
    /// makes the type initializer fail and every later use of the class throws
    /// TypeInitializationException.
    /// </summary>
    static MasterDatabaseSerializer()
    {
        // The initial capacity of 233 equals the number of Add calls that follow, so the table is
        // filled without growing. Adding entries past that count still works; the dictionary only
        // resizes.
        knownTypes = new Dictionary<Type, int>(233);
        // Every type added with 124 here shares that number with ConfigBaseLocalization, added
        // further down with the same 124. A lookup for any of them returns the same number, so the
        // number alone cannot tell them apart.
        knownTypes.Add(typeof(FOX3api.ConfigInitialTeam), 124);
        knownTypes.Add(typeof(FOX3api.ConfigBaseMatch), 124);
        knownTypes.Add(typeof(FOX3api.ConfigRangeRewards), 124);
        knownTypes.Add(typeof(FOX3api.ConfigBaseReward), 124);
        knownTypes.Add(typeof(FOX3api.ConfigCardTable), 124);
        knownTypes.Add(typeof(FOX3api.ConfigDefaultUserNames), 124);
        knownTypes.Add(typeof(FOX3api.ConfigFormation), 124);
        knownTypes.Add(typeof(FOX3api.ConfigGame), 124);
        knownTypes.Add(typeof(FOX3api.ConfigHelp), 124);
        knownTypes.Add(typeof(FOX3api.ConfigItems), 124);
        knownTypes.Add(typeof(FOX3api.ConfigKadaiSystem), 124);
        knownTypes.Add(typeof(FOX3api.ConfigPlayers), 124);
        knownTypes.Add(typeof(FOX3api.ConfigStore), 124);
        knownTypes.Add(typeof(FOX3api.ConfigUser), 124);
        knownTypes.Add(typeof(FOX3api.ConfigTransfer), 124);
        knownTypes.Add(typeof(FOX3api.ConfigLinks), 124);
        knownTypes.Add(typeof(FOX3api.ConfigMatchExperiences), 124);
        knownTypes.Add(typeof(FOX3api.ConfigNavigators), 124);
        knownTypes.Add(typeof(FOX3api.ConfigSound), 124);
        knownTypes.Add(typeof(FOX3api.ConfigScenarioFlow), 124);
        knownTypes.Add(typeof(FOX3api.ConfigShops), 124);
        knownTypes.Add(typeof(FOX3api.ConfigSkill), 124);
        knownTypes.Add(typeof(FOX3api.ConfigTraining), 124);
        knownTypes.Add(typeof(FOX3api.ConfigTeamStrategy), 124);
        knownTypes.Add(typeof(FOX3api.ConfigPvp), 124);
        // This block and the long run that follows use 133, the same number later given to
        // ConfigBaseObject. Keep the number in step with that entry if it ever changes.
        knownTypes.Add(typeof(FOX3api.ConfigTeamItemMeta), 133);
        knownTypes.Add(typeof(FOX3api.ConfigTeamMetaBase), 133);
        knownTypes.Add(typeof(FOX3api.ConfigKadaiManagerMessage), 133);
        knownTypes.Add(typeof(FOX3api.ConfigFriends), 133);
        knownTypes.Add(typeof(FOX3api.ConfigKadaiManagerRarity), 133);
        knownTypes.Add(typeof(FOX3api.ConfigLevelInformation), 133);
        knownTypes.Add(typeof(FOX3api.ConfigLocalizedField), 133);
        knownTypes.Add(typeof(FOX3api.ConfigMatch), 133);
        knownTypes.Add(typeof(FOX3api.ConfigMatchExperience), 133);
        knownTypes.Add(typeof(FOX3api.ConfigMaxUser), 133);
        knownTypes.Add(typeof(FOX3api.ConfigNaviCondition), 133);
        knownTypes.Add(typeof(FOX3api.ConfigKadaiManager), 133);
        knownTypes.Add(typeof(FOX3api.ConfigNavigatorDetail), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPlayer), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPlayerLeague), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPlayerNationality), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPlayerParameterRarity), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPlayerPosition), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPlayerPositionGroup), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPlayerPositionSubGroup), 133);
        knownTypes.Add(typeof(FOX3api.ConfigActionType), 133);
        knownTypes.Add(typeof(FOX3api.ConfigBackgroundParams), 133);
        knownTypes.Add(typeof(FOX3api.ConfigBasicScene), 133);
        knownTypes.Add(typeof(FOX3api.ConfigScene), 133);
        knownTypes.Add(typeof(FOX3api.ConfigInitialScene), 133);
        knownTypes.Add(typeof(FOX3api.ConfigBGM), 133);
        knownTypes.Add(typeof(FOX3api.ConfigChallengeSpecialEffect), 133);
        knownTypes.Add(typeof(FOX3api.ConfigChallengeSpecialTurns), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPlayerRewards), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPlayerTableReward), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPlayerTeam), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPresentBoxExpiration), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPvpLeagueDefinition), 133);
        knownTypes.Add(typeof(FOX3api.ConfigChallengeStory), 133);
        knownTypes.Add(typeof(FOX3api.ConfigChallengeSuccessCoeff), 133);
        knownTypes.Add(typeof(FOX3api.ConfigKadaiItemRarity), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPvpRewardsByRank), 133);
        knownTypes.Add(typeof(FOX3api.ConfigClientParams), 133);
        knownTypes.Add(typeof(FOX3api.ConfigDefaultUserName), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPvpLeagueDetail), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPvpLeagueDivision), 133);
        knownTypes.Add(typeof(FOX3api.ConfigEventToSE), 133);
        knownTypes.Add(typeof(FOX3api.ConfigKadaiItem), 133);
        knownTypes.Add(typeof(FOX3api.ConfigExtraJunkPlayers), 133);
        knownTypes.Add(typeof(FOX3api.ConfigFormationDefinition), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPvpSeason), 133);
        knownTypes.Add(typeof(FOX3api.ConfigTutorialTrainingSteps), 133);
        knownTypes.Add(typeof(FOX3api.ConfigTrainingSettings), 133);
        knownTypes.Add(typeof(FOX3api.ConfigTournamentName), 133);
        knownTypes.Add(typeof(FOX3api.ConfigTeamTactic), 133);
        knownTypes.Add(typeof(FOX3api.ConfigTeamItemPlayers), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPvpStadium), 133);
        knownTypes.Add(typeof(FOX3api.ConfigGrowthType), 133);
        knownTypes.Add(typeof(FOX3api.ConfigHelpItem), 133);
        knownTypes.Add(typeof(FOX3api.ConfigInitialItem), 133);
        knownTypes.Add(typeof(FOX3api.ConfigInitialPresent), 133);
        knownTypes.Add(typeof(FOX3api.ConfigInitialUser), 133);
        knownTypes.Add(typeof(FOX3api.ConfigItem), 133);
        knownTypes.Add(typeof(FOX3api.ConfigIncreaseAttributeItem), 133);
        knownTypes.Add(typeof(FOX3api.ConfigRecoveryItem), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPlayerItem), 133);
        knownTypes.Add(typeof(FOX3api.ConfigGachaTicketItem), 133);
        knownTypes.Add(typeof(FOX3api.ConfigCurrencyItem), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPointItem), 133);
        knownTypes.Add(typeof(FOX3api.ConfigClubEmblemItem), 133);
        knownTypes.Add(typeof(FOX3api.ConfigLeagueEmblemItem), 133);
        knownTypes.Add(typeof(FOX3api.ConfigExpireRecoveryItem), 133);
        knownTypes.Add(typeof(FOX3api.ConfigItemReward), 133);
        knownTypes.Add(typeof(FOX3api.ConfigItemRewards), 133);
        knownTypes.Add(typeof(FOX3api.ConfigItemTableReward), 133);
        knownTypes.Add(typeof(FOX3api.ConfigTacticPoint), 133);
        knownTypes.Add(typeof(FOX3api.ConfigKadaiCondition), 133);
        knownTypes.Add(typeof(FOX3api.ConfigKadaiFilter), 133);
        knownTypes.Add(typeof(FOX3api.ConfigShopItem), 133);
        knownTypes.Add(typeof(FOX3api.ConfigSelectionInfo), 133);
        knownTypes.Add(typeof(FOX3api.ConfigSE), 133);
        knownTypes.Add(typeof(FOX3api.ConfigScreenTopNotice), 133);
        knownTypes.Add(typeof(FOX3api.ConfigScreenToBGM), 133);
        knownTypes.Add(typeof(FOX3api.ConfigRarity), 133);
        knownTypes.Add(typeof(FOX3api.ConfigRangeRewardTable), 133);
        knownTypes.Add(typeof(FOX3api.ConfigQuests), 133);
        // These six entries use 140, the number later given to ConfigBaseObject2, so they share
        // its key as well.
        knownTypes.Add(typeof(FOX3api.ConfigChallengeCoeff), 140);
        knownTypes.Add(typeof(FOX3api.ConfigGoogleItem), 140);
        knownTypes.Add(typeof(FOX3api.ConfigPersonalSkill), 140);
        knownTypes.Add(typeof(FOX3api.ConfigLink), 140);
        knownTypes.Add(typeof(FOX3api.ConfigCaptainSkill), 140);
        knownTypes.Add(typeof(FOX3api.ConfigAppleItem), 140);
        // From here on, most types get their own consecutive number starting at 112. The only
        // repeats are 124, 133 and 140, which the earlier blocks already reuse.
        knownTypes.Add(typeof(MasterDatabase), 112);
        knownTypes.Add(typeof(VersionDatabase), 113);
        knownTypes.Add(typeof(ServerMasterDatabase), 114);
        // UnityEngine.Vector3 and UnityVector3, added later with 164, are distinct types with
        // distinct numbers; registering one does not cover the other.
        knownTypes.Add(typeof(UnityEngine.Vector3), 115);
        knownTypes.Add(typeof(UnityMatrix4x4), 116);
        // Each closed generic KeyValuePair is a separate Type, so the pair with TransformData and
        // the pair with StadiumData get different numbers, 117 and 118, even though the generic
        // definition is the same.
        knownTypes.Add(typeof(KeyValuePair<string, TransformData>), 117);
        knownTypes.Add(typeof(KeyValuePair<string, StadiumData>), 118);
        knownTypes.Add(typeof(Gacha3DData), 119);
        knownTypes.Add(typeof(KeyValuePair<string, BitmapFontData>), 120);
        knownTypes.Add(typeof(KeyValuePair<string, List<VersionManagerItem>>), 121);
        knownTypes.Add(typeof(KeyValuePair<string, string>), 122);
        knownTypes.Add(typeof(KeyValuePair<string, int>), 123);
        // This is the entry whose number 124 the first block of Config types also uses.
        knownTypes.Add(typeof(FOX3api.ConfigBaseLocalization), 124);
        knownTypes.Add(typeof(KeyValuePair<int, ClientTeamKit>), 125);
        knownTypes.Add(typeof(FOX3api.ClientLocalizedStrings), 126);
        knownTypes.Add(typeof(TransformData), 127);
        knownTypes.Add(typeof(StadiumData), 128);
        knownTypes.Add(typeof(Gacha3DLightingData), 129);
        knownTypes.Add(typeof(AmbientLightingData), 130);
        knownTypes.Add(typeof(BitmapFontData), 131);
        knownTypes.Add(typeof(VersionManagerItem), 132);
        // This is the entry whose number 133 the large middle block also uses.
        knownTypes.Add(typeof(FOX3api.ConfigBaseObject), 133);
        knownTypes.Add(typeof(FOX3api.ConfigPvpStatic), 134);
        knownTypes.Add(typeof(FOX3api.ConfigCardLevelsPerRarity), 135);
        knownTypes.Add(typeof(FOX3api.ConfigFormationParameters), 136);
        knownTypes.Add(typeof(FOX3api.ConfigChallengeTickets), 137);
        knownTypes.Add(typeof(FOX3api.ConfigStamina), 138);
        knownTypes.Add(typeof(FOX3api.ConfigGachaTicketExpiration), 139);
        // This is the entry whose number 140 the ChallengeCoeff through AppleItem block also uses.
        knownTypes.Add(typeof(FOX3api.ConfigBaseObject2), 140);
        knownTypes.Add(typeof(FOX3api.ConfigChallengePower), 141);
        knownTypes.Add(typeof(FOX3api.ConfigGroupKadaiLimit), 142);
        knownTypes.Add(typeof(FOX3api.ConfigKadaiXP), 143);
        knownTypes.Add(typeof(FOX3api.ConfigDefaultMatchExperience), 144);
        knownTypes.Add(typeof(FOX3api.ConfigFieldSquares), 145);
        knownTypes.Add(typeof(FOX3api.ConfigLimitBreak), 146);
        knownTypes.Add(typeof(FOX3api.ConfigLimitBreakCoefficient), 147);
        knownTypes.Add(typeof(FOX3api.ConfigRebirthCostGradeCoefficient), 148);
        knownTypes.Add(typeof(FOX3api.ConfigRebirthCostStarsCoefficient), 149);
        knownTypes.Add(typeof(FOX3api.ConfigRebirthEffect), 150);
        knownTypes.Add(typeof(FOX3api.ConfigRebirthMaterialGradeCoefficient), 151);
        knownTypes.Add(typeof(FOX3api.ConfigRebirthMaterialStarsCoefficient), 152);
        knownTypes.Add(typeof(FOX3api.ConfigRebirthParameters), 153);
        knownTypes.Add(typeof(FOX3api.ConfigRebirthTargetGradeCoefficient), 154);
        knownTypes.Add(typeof(FOX3api.ConfigRebirthTargetStarsCoefficient), 155);
        knownTypes.Add(typeof(FOX3api.ConfigTrainingBase), 156);
        knownTypes.Add(typeof(FOX3api.ConfigTrainingRarityBonus), 157);
        knownTypes.Add(typeof(FOX3api.ConfigTrainingSkillLottery), 158);
        knownTypes.Add(typeof(FOX3api.ConfigTransferBonusItem), 159);
        knownTypes.Add(typeof(FOX3api.ConfigTransferDropRate), 160);
        knownTypes.Add(typeof(FOX3api.ConfigTransferKadaiTrainingPoints), 161);
        knownTypes.Add(typeof(FOX3api.ConfigTransferTrainingPoints), 162);
        knownTypes.Add(typeof(ClientTeamKit), 163);
        knownTypes.Add(typeof(UnityVector3), 164);
        knownTypes.Add(typeof(UnityQuaternion), 165);
        knownTypes.Add(typeof(StadiumLightingData), 166);
        knownTypes.Add(typeof(UnityColor), 167);
        knownTypes.Add(typeof(UnityRenderSettings), 168);
        knownTypes.Add(typeof(UnityLightmapSettings), 169);
        knownTypes.Add(typeof(KeyValuePair<string, ModelLightmapData>), 170);
        knownTypes.Add(typeof(KeyValuePair<string, float>), 171);
        knownTypes.Add(typeof(KeyValuePair<int, BitmapGlyphData>), 172);
        // A nested type is registered by its full nesting, VersionManagerItem.Status, and is
        // separate from VersionManagerItem at 132.
        knownTypes.Add(typeof(VersionManagerItem.Status), 173);
        knownTypes.Add(typeof(FOX3api.ConfigBalance), 174);
        knownTypes.Add(typeof(FOX3api.ConfigPlayerPrimaryParameter), 175);
        knownTypes.Add(typeof(FOX3api.ConfigScreenEffectType), 176);
        knownTypes.Add(typeof(FOX3api.ConfigSide), 177);
        knownTypes.Add(typeof(FOX3api.ChallengeSpecialEffectType), 178);
        knownTypes.Add(typeof(FOX3api.ChallengeSpecialConditionType), 179);
        knownTypes.Add(typeof(FOX3api.ConfigAbilityType), 180);
        knownTypes.Add(typeof(FOX3api.SuccessType), 181);
        knownTypes.Add(typeof(FOX3api.ConfigMatchActivityType), 182);
        knownTypes.Add(typeof(FOX3api.ConfigCurrencyType), 183);
        knownTypes.Add(typeof(FOX3api.ConfigRecoveryType), 184);
        knownTypes.Add(typeof(FOX3api.ConfigIncreaseAttributeType), 185);
        knownTypes.Add(typeof(FOX3api.ConfigPoint), 186);
        knownTypes.Add(typeof(FOX3api.ConfigKadaiOperatorType), 187);
        knownTypes.Add(typeof(FOX3api.ConfigKadaiArithmeticOperator), 188);
        knownTypes.Add(typeof(FOX3api.ConfigKadaiConditionOperand), 189);
        knownTypes.Add(typeof(FOX3api.ConfigEffectDuration), 190);
        knownTypes.Add(typeof(FOX3api.ConfigKadaiPosition), 191);
        knownTypes.Add(typeof(FOX3api.ConfigPlayerParameterDistance), 192);
        knownTypes.Add(typeof(FOX3api.ConfigPlayerSubParameter), 193);
        knownTypes.Add(typeof(FOX3api.ConfigTargetTeam), 194);
        knownTypes.Add(typeof(FOX3api.KadaiManagerContractType), 195);
        knownTypes.Add(typeof(FOX3api.ConfigCostType), 196);
        knownTypes.Add(typeof(FOX3api.KadaiManagerType), 197);
        knownTypes.Add(typeof(FOX3api.ConfigNaviConditionType), 198);
        knownTypes.Add(typeof(FOX3api.ConfigNaviOperatorType), 199);
        knownTypes.Add(typeof(FOX3api.ConfigDspLocationType), 200);
        knownTypes.Add(typeof(FOX3api.ConfigNaviEffectTarget), 201);
        knownTypes.Add(typeof(FOX3api.ConfigNaviEffectType), 202);
        knownTypes.Add(typeof(FOX3api.ConfigForwardToType), 203);
        knownTypes.Add(typeof(FOX3api.ConfigScreenType), 204);
        knownTypes.Add(typeof(FOX3api.ConfigPerformanceFoot), 205);
        knownTypes.Add(typeof(FOX3api.ConfigPlayerItemType), 206);
        knownTypes.Add(typeof(FOX3api.ConfigPlayerParameterValueType), 207);
        knownTypes.Add(typeof(FOX3api.ConfigPresentBoxExpirationType), 208);
        knownTypes.Add(typeof(FOX3api.ConfigStadium), 209);
        knownTypes.Add(typeof(FOX3api.ConfigStadiumEnvironment), 210);
        knownTypes.Add(typeof(FOX3api.ConfigStadiumLighting), 211);
        knownTypes.Add(typeof(FOX3api.ConfigShopCostType), 212);
        knownTypes.Add(typeof(FOX3api.ConfigTactic), 213);
        knownTypes.Add(typeof(FOX3api.TrainingType), 214);
        knownTypes.Add(typeof(FOX3api.ConfigSkillEffectType), 215);
        knownTypes.Add(typeof(FOX3api.ConfigSkillTargetAreaType), 216);
        knownTypes.Add(typeof(FOX3api.ConfigSkillParameterType), 217);
        knownTypes.Add(typeof(FOX3api.ConfigSkillTargetPlayerType), 218);
        // Pairs keyed by ConfigKitType, ConfigKitHotspotsType and ConfigKitHotspotType are each
        // registered next to their key and value types, so any new kit dictionary needs its own
        // pair entry as well.
        knownTypes.Add(typeof(KeyValuePair<FOX3api.ConfigKitType, ClientKit>), 219);
        knownTypes.Add(typeof(LightmapPathData), 220);
        knownTypes.Add(typeof(ModelLightmapData), 221);
        knownTypes.Add(typeof(BitmapGlyphData), 222);
        knownTypes.Add(typeof(FOX3api.ConfigKitType), 223);
        knownTypes.Add(typeof(ClientKit), 224);
        knownTypes.Add(typeof(UnityVector4), 225);
        knownTypes.Add(typeof(UnityVector2), 226);
        knownTypes.Add(typeof(KeyValuePair<FOX3api.ConfigKitHotspotsType, ClientKitPiece>), 227);
        knownTypes.Add(typeof(FOX3api.ConfigKitHotspotsType), 228);
        knownTypes.Add(typeof(ClientKitPiece), 229);
        knownTypes.Add(typeof(KeyValuePair<FOX3api.ConfigKitHotspotType, ClientKitHotspot>), 230);
        knownTypes.Add(typeof(FOX3api.ConfigKitHotspotType), 231);
        knownTypes.Add(typeof(ClientKitHotspot), 232);
    }
    /// <summary>
    /// Writes every non-null member of a MasterDatabase as length-delimited fields. Each element of
    /// a collection gets its own header with the same field number, so a list of three matrices
    /// becomes three field-30 records rather than one packed block.
    /// </summary>
    private static void Write(MasterDatabase value, ProtoWriter writer)
    {
        // Only the exact MasterDatabase type is accepted. A derived instance would lose its extra
        // members, so ThrowUnexpectedSubtype stops the write instead.
        if (value.GetType() != typeof(MasterDatabase))
            TypeModel.ThrowUnexpectedSubtype(typeof(MasterDatabase), value.GetType());
        // A null array writes nothing at all, so after a read the property keeps whatever value
        // the new object has by default. An empty array also writes nothing, so null and empty
        // look the same on the wire.
        UnityMatrix4x4[] collection = value.PlayerModelBindPoseMatrices;
        if (collection != null)
        {
            foreach (UnityMatrix4x4 matrix in collection)
            {
                // WireType.String marks a length-prefixed record. StartSubItem reserves the length
                // and EndSubItem fills it in after the nested Write, so each token must be closed
                // with the same writer before the next header.
                ProtoWriter.WriteFieldHeader(30, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(matrix, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Dictionary entries are written one KeyValuePair at a time under field 40. The order
        // follows the dictionary's own enumeration, so the byte output of two equal dictionaries
        // can differ.
        Dictionary<string, TransformData> transformDataSet = value.GoalTransformDataSet;
        if (transformDataSet != null)
        {
            foreach (KeyValuePair<string, TransformData> current in transformDataSet)
            {
                ProtoWriter.WriteFieldHeader(40, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(current, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Stadium entries follow the same per-pair pattern under field 70. Read uses
        // Dictionary.Add for them, so the keys written here must stay unique.
        Dictionary<string, StadiumData> stadiumDataSet = value.StadiumDataSet;
        if (stadiumDataSet != null)
        {
            foreach (KeyValuePair<string, StadiumData> current in stadiumDataSet)
            {
                ProtoWriter.WriteFieldHeader(70, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(current, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Gacha3DData is a single object, not a collection, so it gets at most one field-80
        // record.
        Gacha3DData gacha3DDataSet = value.Gacha3DDataSet;
        if (gacha3DDataSet != null)
        {
            ProtoWriter.WriteFieldHeader(80, WireType.String, writer);
            // Unlike the matrix and pair records, the object itself is passed to StartSubItem here
            // rather than null, so the writer receives the instance it is about to nest.
            SubItemToken token1 = ProtoWriter.StartSubItem(gacha3DDataSet, writer);
            Write(gacha3DDataSet, writer);
            ProtoWriter.EndSubItem(token1, writer);
        }
        // Bitmap fonts go out as field 90, one record per entry, using the same pattern as fields
        // 40 and 70.
        Dictionary<string, BitmapFontData> bitmapFontDataSet = value.BitmapFontDataSet;
        if (bitmapFontDataSet != null)
        {
            foreach (KeyValuePair<string, BitmapFontData> current in bitmapFontDataSet)
            {
                ProtoWriter.WriteFieldHeader(90, WireType.String, writer);
                SubItemToken token2 = ProtoWriter.StartSubItem(null, writer);
                Write(current, writer);
                ProtoWriter.EndSubItem(token2, writer);
            }
        }
    }
    /// <summary>
    /// Fills value from the reader, or creates a new MasterDatabase if value is null, and returns
    /// it. Fields may arrive in any order and may repeat, and each repeat adds to what is already
    /// there instead of replacing it.
    /// </summary>
    private static MasterDatabase Read(MasterDatabase value, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. The method therefore reads only up to the boundary set by a surrounding
        // StartSubItem.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 30:
                    // The object is created only when the first field arrives, and each case
                    // repeats this check, because any field number can come first.
                    if (value == null)
                    {
                        MasterDatabase instance = new MasterDatabase();
                        // NoteObject registers the new instance with the reader before its members
                        // are read, in step with the object creation order the reader tracks.
                        ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    // The old array is captured before reading, because the new elements are
                    // appended to it, not put in its place.
                    UnityMatrix4x4[] bindPoseMatrices = value.PlayerModelBindPoseMatrices;
                    // Reads every consecutive field-30 record into a temporary list.
                    // TryReadFieldHeader consumes the next header only if it has the same number;
                    // otherwise it leaves that header for the outer loop.
                    List<UnityMatrix4x4> collection = new List<UnityMatrix4x4>();
                    int fieldNumber1 = reader.FieldNumber;
                    do
                    {
                        List<UnityMatrix4x4> unityMatrix4x4List = collection;
                        // Each matrix starts from a fresh instance and is read inside its own
                        // sub-item, so the length prefix bounds the nested Read.
                        UnityMatrix4x4 unityMatrix4x4 = new UnityMatrix4x4();
                        UnityMatrix4x4 instance = unityMatrix4x4;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        UnityMatrix4x4 matrix = Read(instance, reader);
                        ProtoReader.EndSubItem(token, reader);
                        unityMatrix4x4List.Add(matrix);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber1));
                    // The old length is 0 when there was no array. Example: an existing array of 2
                    // and 3 new matrices give a new array of 5, with the old ones at 0–1 and the
                    // new ones at 2–4.
                    UnityMatrix4x4[] sourceArray = bindPoseMatrices;
                    int index1;
                    if (bindPoseMatrices == null)
                    {
                        index1 = 0;
                    }
                    else
                    {
                        UnityMatrix4x4[] matrix4x4Array = sourceArray;
                        index1 = matrix4x4Array.Length;
                    }
                    int index2 = index1;
                    UnityMatrix4x4[] matrix4x4Array1 = new UnityMatrix4x4[index2 + collection.Count];
                    // The old elements are copied only when there were some. The new list then
                    // goes after them at index index2.
                    if (index2 != 0)
                        sourceArray.CopyTo(matrix4x4Array1, 0);
                    collection.CopyTo(matrix4x4Array1, index2);
                    UnityMatrix4x4[] matrix4x4Array2 = matrix4x4Array1;
                    if (matrix4x4Array2 == null)
                        continue;
                    // The property is always replaced by a new array. Code holding a reference to
                    // the old array does not see the appended items.
                    value.PlayerModelBindPoseMatrices = matrix4x4Array2;
                    continue;
                case 40:
                    if (value == null)
                    {
                        MasterDatabase instance = new MasterDatabase();
                        ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    // Unlike the array case, an existing dictionary is filled in place. A new one
                    // is created only when the property is null; dictionary2 keeps the original
                    // reference for the check below.
                    Dictionary<string, TransformData> dictionary1 = value.GoalTransformDataSet;
                    Dictionary<string, TransformData> dictionary2 = dictionary1;
                    if (dictionary1 == null)
                        dictionary1 = new Dictionary<string, TransformData>();
                    int fieldNumber2 = reader.FieldNumber;
                    do
                    {
                        Dictionary<string, TransformData> dictionary3 = dictionary1;
                        KeyValuePair<string, TransformData> keyValuePair;
                        keyValuePair = new KeyValuePair<string, TransformData>();
                        KeyValuePair<string, TransformData> instance = keyValuePair;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        KeyValuePair<string, TransformData> keyValuePair1 = Read(instance, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // Dictionary.Add throws ArgumentException on a key already present,
                        // whether it came from earlier in the stream or was in the dictionary
                        // before the read. Duplicate keys therefore fail the whole read instead of
                        // overwriting.
                        dictionary3.Add(keyValuePair1.Key, keyValuePair1.Value);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber2));
                    // When the existing dictionary was reused, the result is null and the property
                    // is not set again. Only a newly created dictionary is assigned. Example: a
                    // null property plus two entries yields a new two-entry dictionary that is
                    // stored.
                    Dictionary<string, TransformData> dictionary4 = dictionary2 == dictionary1 ? null : dictionary1;
                    if (dictionary4 == null)
                        continue;
                    value.GoalTransformDataSet = dictionary4;
                    continue;
                case 70:
                    if (value == null)
                    {
                        MasterDatabase instance = new MasterDatabase();
                        ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    // The same fill-in-place or create logic as field 40, for stadium data under
                    // field 70.
                    Dictionary<string, StadiumData> dictionary5 = value.StadiumDataSet;
                    Dictionary<string, StadiumData> dictionary6 = dictionary5;
                    if (dictionary5 == null)
                        dictionary5 = new Dictionary<string, StadiumData>();
                    int fieldNumber3 = reader.FieldNumber;
                    do
                    {
                        Dictionary<string, StadiumData> dictionary3 = dictionary5;
                        KeyValuePair<string, StadiumData> keyValuePair;
                        keyValuePair = new KeyValuePair<string, StadiumData>();
                        KeyValuePair<string, StadiumData> instance = keyValuePair;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        KeyValuePair<string, StadiumData> keyValuePair1 = Read(instance, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // A duplicate stadium key throws here, in the same way as field 40.
                        dictionary3.Add(keyValuePair1.Key, keyValuePair1.Value);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber3));
                    // Only a dictionary created during this read is assigned; one that already
                    // existed was filled in place.
                    Dictionary<string, StadiumData> dictionary7 = dictionary6 == dictionary5 ? null : dictionary5;
                    if (dictionary7 == null)
                        continue;
                    value.StadiumDataSet = dictionary7;
                    continue;
                case 80:
                    if (value == null)
                    {
                        MasterDatabase instance = new MasterDatabase();
                        ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    // The current Gacha3DDataSet, which may be null, is handed to the nested Read.
                    // Whatever non-null object comes back becomes the property, so a second
                    // field-80 record is read against the result of the first.
                    Gacha3DData gacha3DDataSet = value.Gacha3DDataSet;
                    SubItemToken token1 = ProtoReader.StartSubItem(reader);
                    Gacha3DData gacha3DData = Read(gacha3DDataSet, reader);
                    ProtoReader.EndSubItem(token1, reader);
                    Gacha3DData gacha3DData1 = gacha3DData;
                    // A null result leaves the property as it was.
                    if (gacha3DData1 == null)
                        continue;
                    value.Gacha3DDataSet = gacha3DData1;
                    continue;
                case 90:
                    if (value == null)
                    {
                        MasterDatabase instance = new MasterDatabase();
                        ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    // The same dictionary pattern for bitmap fonts under field 90. A new
                    // dictionary is created only when the property is null.
                    Dictionary<string, BitmapFontData> dictionary8 = value.BitmapFontDataSet;
                    Dictionary<string, BitmapFontData> dictionary9 = dictionary8;
                    if (dictionary8 == null)
                        dictionary8 = new Dictionary<string, BitmapFontData>();
                    int fieldNumber4 = reader.FieldNumber;
                    do
                    {
                        Dictionary<string, BitmapFontData> dictionary3 = dictionary8;
                        KeyValuePair<string, BitmapFontData> keyValuePair;
                        keyValuePair = new KeyValuePair<string, BitmapFontData>();
                        KeyValuePair<string, BitmapFontData> instance = keyValuePair;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        KeyValuePair<string, BitmapFontData> keyValuePair1 = Read(instance, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // A repeated font key throws ArgumentException, even across separate runs
                        // of field 90.
                        dictionary3.Add(keyValuePair1.Key, keyValuePair1.Value);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber4));
                    // Only a newly created dictionary is assigned back.
                    Dictionary<string, BitmapFontData> dictionary10 = dictionary9 == dictionary8 ? null : dictionary8;
                    if (dictionary10 == null)
                        continue;
                    value.BitmapFontDataSet = dictionary10;
                    continue;
                // An unknown field number still causes the object to be created. SkipField then
                // reads past its payload according to its wire type, so data written with extra
                // fields can still be read.
                default:
                    if (value == null)
                    {
                        MasterDatabase instance = new MasterDatabase();
                        ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    // SkipField must consume the field, or the next ReadFieldHeader would start in
                    // the middle of its payload.
                    reader.SkipField();
                    continue;
            }
        }
        // With no fields at all, for example an empty message, a null value still gives a new,
        // empty MasterDatabase, so this method does not return null.
        if (value == null)
        {
            MasterDatabase instance1 = new MasterDatabase();
            ProtoReader.NoteObject(instance1, reader);
            value = instance1;
        }
        // This returns the passed-in object when one was given, or the one created here, so
        // callers should use the return value.
        return value;
    }
    /// <summary>
    /// Writes a VersionDatabase: versionList as field 100 and additionalData as field 101. Each
    /// dictionary entry becomes its own length-prefixed KeyValuePair record, and a null dictionary
    /// is left out.
    /// </summary>
    private static void Write(VersionDatabase value, ProtoWriter writer)
    {
        // As with MasterDatabase, only the exact type is accepted, and a subclass instance throws.
        if (value.GetType() != typeof(VersionDatabase))
            TypeModel.ThrowUnexpectedSubtype(typeof(VersionDatabase), value.GetType());
        // These are read straight from the fields versionList and additionalData. Each value is a
        // whole List of VersionManagerItem, so a single record carries one key with its full list.
        Dictionary<string, List<VersionManagerItem>> versionList = value.versionList;
        if (versionList != null)
        {
            foreach (KeyValuePair<string, List<VersionManagerItem>> current in versionList)
            {
                // Field 100 repeats once per key, in the dictionary's enumeration order.
                ProtoWriter.WriteFieldHeader(100, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(current, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // The string-to-string extra data follows as field 101, after all versionList records.
        // Readers must not depend on that order, since the reader dispatches by field number.
        Dictionary<string, string> additionalData = value.additionalData;
        if (additionalData != null)
        {
            foreach (KeyValuePair<string, string> current in additionalData)
            {
                // The same header, sub-item and pair Write sequence as field 100. The token has to
                // be closed before the next entry's header is written.
                ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(current, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
}
