/*
 * Pairs of static Write and Read methods convert several configuration message types to and from
 * the protocol-buffer wire format through protobuf-net's ProtoWriter and ProtoReader, and
 * ConfigMatch gets a Write method only. Each Write first rejects any runtime subtype, then emits
 * members in ascending field-number order. It leaves out a member holding 0, 0.0, null or the
 * default enum value, so the reader's starting values stand in for it. Each Read loops over field
 * headers until ReadFieldHeader returns 0 or less. It creates the target object lazily and
 * registers it with NoteObject before setting any member, and it skips unrecognised field numbers.
 * When the stream holds no fields, Read still returns an object: the one passed in, or a newly
 * created and registered instance.
 */
using System;
using FOX3api;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MasterDatabaseSerializer : TypeModel
{

    /// <summary>
    /// Emits kadaiManagerId as field 1 and message as field 2. A value with id 0 and null text
    /// writes no bytes at all, and Read turns that empty input back into a default instance.
    /// </summary>
    private static void Write(ConfigKadaiManagerMessage message, ProtoWriter writer)
    {
        // Comparing GetType with the exact type rejects any subclass instance through
        // ThrowUnexpectedSubtype rather than writing only its base members. A null message already
        // fails here with a NullReferenceException from GetType.
        if (message.GetType() != typeof(ConfigKadaiManagerMessage))
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigKadaiManagerMessage), message.GetType());
        
    
    {
        int kadaiManagerId = message.kadaiManagerId;
        // Zero is the protobuf default for an int, so it is not written, and Read then leaves the
        // member at whatever the target holds, which is 0 for a fresh instance. Negative ids still
        // pass this check and are written.
        if (kadaiManagerId != 0)
        {
            // The header pairs field number 1 with the Variant wire type, which is what Read's
            // ReadInt32 for field 1 consumes.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(kadaiManagerId, writer);
        }
    }
    
    {
        string message1 = message.message;
        {
            // Only null is skipped. An empty string is still written as field 2 with length 0, and
            // after reading the member holds an empty string rather than its previous value.
            if ((object) message1 == null)
            {
                
            }
            else
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(message1, writer);
            }
        }
    }
    
    }
    /// <summary>
    /// Fills instance, or a new object when instance is null, from the reader. Field 1 sets
    /// kadaiManagerId, field 2 sets message, and any other number is skipped. A field repeated in
    /// the stream is simply assigned again, so its last occurrence wins.
    /// </summary>
    private static ConfigKadaiManagerMessage Read(ConfigKadaiManagerMessage instance, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message, which ends the loop. The
        // nested ifs then dispatch on the field number.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    // The instance is created and registered before an unknown field is skipped,
                    // so a message holding only unknown fields still yields a registered object.
                    if (instance == null)
                    {
                        instance = new ConfigKadaiManagerMessage();
                        // NoteObject records the new object with the reader straight after
                        // construction and before any member is set. Every branch repeats this
                        // pairing, but it runs at most once per call, because instance is non-null
                        // afterwards. An instance passed in by the caller is never noted here.
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    // SkipField consumes the value of whatever wire type the header announced,
                    // which keeps the stream aligned for the next ReadFieldHeader.
                    reader.SkipField();
                }
                else
                {
                    if (instance == null)
                    {
                        instance = new ConfigKadaiManagerMessage();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    string message = reader.ReadString();
                    // The null check means the member is only ever assigned a non-null string from
                    // the stream.
                    if (message != null)
                        instance.message = message;
                }
            }
            else
            {
                if (instance == null)
                {
                    instance = new ConfigKadaiManagerMessage();
                    ProtoReader.NoteObject((object) instance, reader);
                }
                // The value is read as a 32-bit varint, the counterpart of the writer's WriteInt32
                // for field 1.
                int num = reader.ReadInt32();
                instance.kadaiManagerId = num;
            }
        }
        // This is reached when the stream had no fields and no instance was passed in. A
        // zero-length message, which is exactly what Write emits for id 0 and null text, still
        // produces a registered default object.
        if (instance == null)
        {
            instance = new ConfigKadaiManagerMessage();
            ProtoReader.NoteObject((object) instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Writes the ConfigFriends members as fields 1 to 20, one member per number. Ints and the
    /// activity-type enum go out as Variant and strings as length-delimited String, and each member
    /// is skipped when it holds 0, STATS or null.
    /// </summary>
    private static void Write(ConfigFriends message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(ConfigFriends))
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigFriends), message.GetType());
        
    {
        int acceptInvitePresentId = message.acceptInvitePresentId;
        if (acceptInvitePresentId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(acceptInvitePresentId, writer);
        }
    }
    {
        // The local name is shorter than the member, but it carries acceptInvitePresentMessage,
        // which is field 2.
        string invitePresentMessage = message.acceptInvitePresentMessage;
        {
            if ((object) invitePresentMessage == null)
            {
                
            }
            else
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(invitePresentMessage, writer);
            }
        }
    }
    {
        string invitePresentTitle = message.acceptInvitePresentTitle;
        {
            if ((object) invitePresentTitle == null)
            {
                
            }
            else
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(invitePresentTitle, writer);
            }
        }
    }
    
    {
        // dailyMatchResetTime is passed through as a plain Int32 for field 4. This code applies no
        // unit or range check to it.
        int matchResetTime = message.dailyMatchResetTime;
        if (matchResetTime != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(matchResetTime, writer);
        }
    }
    {
        string drawText = message.friendlyMatchActivityDrawText;
        {
            if ((object) drawText == null)
            {
                
            }
            else
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                ProtoWriter.WriteString(drawText, writer);
            }
        }
    }
    {
        string sloseText = message.friendlyMatchActivityLoseText;
        {
            if ((object) sloseText == null)
            {
                
            }
            else
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                ProtoWriter.WriteString(sloseText, writer);
            }
        }
    }
    {
        string activityText = message.friendlyMatchActivityText;
        {
            if ((object) activityText == null)
            {
                
            }
            else
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                ProtoWriter.WriteString(activityText, writer);
            }
        }
    }
    {
        ConfigMatchActivityType activityTypeA = message.friendlyMatchActivityType;
        // STATS is the wire value 0 and is treated as the default, so it is never written. Only
        // LAST_SCORE produces field 8.
        if (activityTypeA != ConfigMatchActivityType.STATS)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            // An enum value outside STATS and LAST_SCORE, such as one cast from 2, reaches
            // ThrowEnumException. By then the header for field 8 has already gone to the writer,
            // so the write is aborted part-way through.
            ConfigMatchActivityType value = activityTypeA;
            // The STATS branch cannot run inside the guard above. It keeps the explicit mapping
            // of enum to wire number: STATS is 0 and LAST_SCORE is 1.
            if (value == ConfigMatchActivityType.STATS)
                ProtoWriter.WriteInt32(0, writer);
            else if (value == ConfigMatchActivityType.LAST_SCORE)
                ProtoWriter.WriteInt32(1, writer);
            else
                ProtoWriter.ThrowEnumException(writer, (object) value);
        }
    }
    {
        string friendlyMatchActivityWinText = message.friendlyMatchActivityWinText;
        {
            if ((object) friendlyMatchActivityWinText == null)
            {
                
            }
            else
            {
                ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                ProtoWriter.WriteString(friendlyMatchActivityWinText, writer);
            }
        }
    }
    {
        // The field numbers in this method follow the ordinal alphabetical order of the member
        // names. For example, friendlyMatchTP sorts after every friendlyMatchActivity member, so
        // it is 10.
        int friendlyMatchTp = message.friendlyMatchTP;
        if (friendlyMatchTp != 0)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt32(friendlyMatchTp, writer);
        }
    }
    {
        string gachaActivityText = message.gachaActivityText;
        {
            if ((object) gachaActivityText == null)
            {
                
            }
            else
            {
                ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                ProtoWriter.WriteString(gachaActivityText, writer);
            }
        }
    }
    {
        // gachaActivityTimeOutMS is written unchanged as field 12. A value of 0 cannot be told
        // apart from an absent field once read back.
        int gachaActivityTimeout = message.gachaActivityTimeOutMS;
        if (gachaActivityTimeout != 0)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
            ProtoWriter.WriteInt32(gachaActivityTimeout, writer);
        }
    }
    {
        // gachaRarityForActivityCSV travels as one string for field 13. This serializer neither
        // splits nor checks its contents.
        string gachaActivityRarity = message.gachaRarityForActivityCSV;
        {
            if ((object) gachaActivityRarity == null)
            {
                
            }
            else
            {
                ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
                ProtoWriter.WriteString(gachaActivityRarity, writer);
            }
        }
    }
    {
        string leagueActivityText = message.leagueActivityText;
        {
            if ((object) leagueActivityText == null)
            {
                
            }
            else
            {
                ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
                ProtoWriter.WriteString(leagueActivityText, writer);
            }
        }
    }
    {
        int leagueActivityTimeout = message.leagueActivityTimeOutMS;
        if (leagueActivityTimeout != 0)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
            ProtoWriter.WriteInt32(leagueActivityTimeout, writer);
        }
    }
    {
        int matchActivityTimeout = message.matchActivityTimeOutMS;
        if (matchActivityTimeout != 0)
        {
            ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
            ProtoWriter.WriteInt32(matchActivityTimeout, writer);
        }
    }
    {
        int maxNumberOfFriends = message.maxNumberOfFriends;
        if (maxNumberOfFriends != 0)
        {
            ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
            ProtoWriter.WriteInt32(maxNumberOfFriends, writer);
        }
    }
    {
        int receivedRequests = message.maxNumberOfRequestReceived;
        if (receivedRequests != 0)
        {
            ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
            ProtoWriter.WriteInt32(receivedRequests, writer);
        }
    }
    {
        int sentRequests = message.maxNumberOfRequestSent;
        if (sentRequests != 0)
        {
            ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
            ProtoWriter.WriteInt32(sentRequests, writer);
        }
    }
    
    {
        // requestExpirationInNumberOfDays is the highest number, 20. An added member needs a
        // number that is not yet used, because renumbering existing fields would make previously
        // written data land in the wrong members.
        int requestExpiration = message.requestExpirationInNumberOfDays;
        if (requestExpiration != 0)
        {
            ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
            ProtoWriter.WriteInt32(requestExpiration, writer);
        }
    }
    
    }
    /// <summary>
    /// Uses the same lazy-create pattern as the other readers, but dispatches through a switch.
    /// Each known case assigns one member and continues to the next header, while a number outside
    /// 1 to 20 drops out of the switch to the skip below.
    /// </summary>
    private static ConfigFriends Read(ConfigFriends instance, ProtoReader reader)
    {
        // Starts at STATS, matching the writer's default. A message without field 8 leaves the
        // member untouched, and this local is only assigned to it when field 8 is present.
        ConfigMatchActivityType matchActivityType = ConfigMatchActivityType.STATS;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    int num = reader.ReadInt32();
                    instance.acceptInvitePresentId = num;
                    // Every case ends with continue. Ending one with break instead would reach
                    // SkipField for a field whose value has already been read.
                    continue;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    string invitePresentMessage = reader.ReadString();
                    // As in the other string cases, a null from ReadString leaves the current
                    // member value in place.
                    if (invitePresentMessage != null)
                        instance.acceptInvitePresentMessage = invitePresentMessage;
                    continue;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    string invitePresentTitle = reader.ReadString();
                    if (invitePresentTitle != null)
                        instance.acceptInvitePresentTitle = invitePresentTitle;
                    continue;
                }
                case 4:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    int num = reader.ReadInt32();
                    instance.dailyMatchResetTime = num;
                    continue;
                }
                case 5:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    string drawText = reader.ReadString();
                    if (drawText != null)
                        instance.friendlyMatchActivityDrawText = drawText;
                    continue;
                }
                case 6:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    string loseText = reader.ReadString();
                    if (loseText != null)
                        instance.friendlyMatchActivityLoseText = loseText;
                    continue;
                }
                case 7:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    string activityText = reader.ReadString();
                    if (activityText != null)
                        instance.friendlyMatchActivityText = activityText;
                    continue;
                }
                case 8:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    // The enum is read as a raw Int32 and mapped by hand below, so the enum's own
                    // numeric values play no part in decoding.
                    int num = reader.ReadInt32();
                    // Wire 0 maps to STATS and 1 to LAST_SCORE, the reverse of the writer's
                    // mapping. Any other number throws, so an out-of-range value never reaches the
                    // member.
                    if (num == 0)
                        matchActivityType = ConfigMatchActivityType.STATS;
                    else if (num == 1)
                        matchActivityType = ConfigMatchActivityType.LAST_SCORE;
                    else
                        reader.ThrowEnumException(typeof (ConfigMatchActivityType), num);
                    // Assigned on every field 8, including 0. An explicit STATS in the stream
                    // therefore overwrites a LAST_SCORE already held by a caller-supplied instance.
                    instance.friendlyMatchActivityType = matchActivityType;
                    continue;
                }
                case 9:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    string winText = reader.ReadString();
                    if (winText != null)
                        instance.friendlyMatchActivityWinText = winText;
                    continue;
                }
                case 10:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    int num = reader.ReadInt32();
                    // friendlyMatchTP is read from field 10, the same number the writer uses for
                    // it.
                    instance.friendlyMatchTP = num;
                    continue;
                }
                case 11:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    string gachaActivityText = reader.ReadString();
                    if (gachaActivityText != null)
                        instance.gachaActivityText = gachaActivityText;
                    continue;
                }
                case 12:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    int num = reader.ReadInt32();
                    instance.gachaActivityTimeOutMS = num;
                    continue;
                }
                case 13:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    string rarityCSV = reader.ReadString();
                    // The CSV text is stored exactly as read, with no parsing at this point.
                    if (rarityCSV != null)
                        instance.gachaRarityForActivityCSV = rarityCSV;
                    continue;
                }
                case 14:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    string leagueActivityText = reader.ReadString();
                    if (leagueActivityText != null)
                        instance.leagueActivityText = leagueActivityText;
                    continue;
                }
                case 15:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    int num = reader.ReadInt32();
                    instance.leagueActivityTimeOutMS = num;
                    continue;
                }
                case 16:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    int num = reader.ReadInt32();
                    instance.matchActivityTimeOutMS = num;
                    continue;
                }
                case 17:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    int num = reader.ReadInt32();
                    instance.maxNumberOfFriends = num;
                    continue;
                }
                case 18:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    int num = reader.ReadInt32();
                    instance.maxNumberOfRequestReceived = num;
                    continue;
                }
                case 19:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    int num = reader.ReadInt32();
                    instance.maxNumberOfRequestSent = num;
                    continue;
                }
                case 20:
                {
                    if (instance == null)
                    {
                        instance = new ConfigFriends();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    int num = reader.ReadInt32();
                    instance.requestExpirationInNumberOfDays = num;
                    continue;
                }
            }
            // This is reached only for field numbers without a case. The instance is still created
            // and registered before the unknown value is skipped.
            if (instance == null)
            {
                instance = new ConfigFriends();
                ProtoReader.NoteObject((object) instance, reader);
            }
            reader.SkipField();
        }
        // With no fields and no instance passed in, a default ConfigFriends is returned. Its
        // friendlyMatchActivityType is whatever the constructor leaves, because only a field 8
        // assigns it.
        if (instance == null)
        {
            instance = new ConfigFriends();
            ProtoReader.NoteObject((object) instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Writes name as field 1 and shortName as field 2 when non-null, and stars as field 3 when
    /// non-zero. A rarity with 0 stars therefore reads back with stars left at the target's current
    /// value, which is 0 for a new object.
    /// </summary>
    private static void Write(ConfigKadaiManagerRarity message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(ConfigKadaiManagerRarity))
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigKadaiManagerRarity), message.GetType());
        
    {
        string name = message.name;
        {
            if ((object) name == null)
            {
                
            }
            else
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(name, writer);
            }
        }
    }
    {
        string shortName = message.shortName;
        {
            if ((object) shortName == null)
            {
                
            }
            else
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(shortName, writer);
            }
        }
    }
    
    {
        // Any non-zero count is written, including negative ones, because the only check is
        // against 0.
        int stars = message.stars;
        if (stars != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(stars, writer);
        }
    }
    
    }
    /// <summary>
    /// The nested ifs test 1, then 2, then 3. A header matching none of them reaches the innermost
    /// branch and is skipped. Field 3 is read as an Int32 into stars, and fields 1 and 2 are
    /// strings.
    /// </summary>
    private static ConfigKadaiManagerRarity Read(ConfigKadaiManagerRarity instance, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    if (field != 3)
                    {
                        if (instance == null)
                        {
                            instance = new ConfigKadaiManagerRarity();
                            ProtoReader.NoteObject((object) instance, reader);
                        }
                        reader.SkipField();
                    }
                    else
                    {
                        if (instance == null)
                        {
                            instance = new ConfigKadaiManagerRarity();
                            ProtoReader.NoteObject((object) instance, reader);
                        }
                        int num = reader.ReadInt32();
                        instance.stars = num;
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        instance = new ConfigKadaiManagerRarity();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    string shortName = reader.ReadString();
                    if (shortName != null)
                        instance.shortName = shortName;
                }
            }
            else
            {
                if (instance == null)
                {
                    instance = new ConfigKadaiManagerRarity();
                    ProtoReader.NoteObject((object) instance, reader);
                }
                // A name read from field 1 replaces any name a caller-supplied instance already
                // held. When the field is absent, that name is kept.
                string name = reader.ReadString();
                if (name != null)
                    instance.name = name;
            }
        }
        if (instance == null)
        {
            instance = new ConfigKadaiManagerRarity();
            ProtoReader.NoteObject((object) instance, reader);
        }
        return instance;
    }
    
    /// <summary>
    /// Writes level, maxStamina, unlockedManagerIds and xpToLevelUp as fields 1 to 4. The three
    /// ints use Variant and are omitted at 0, and the string is omitted when null.
    /// </summary>
    private static void Write(ConfigLevelInformation message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(ConfigLevelInformation))
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigLevelInformation), message.GetType());
        
    {
        int level = message.level;
        if (level != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(level, writer);
        }
    }
    
    {
        int maxStamina = message.maxStamina;
        if (maxStamina != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(maxStamina, writer);
        }
    }
    {
        // unlockedManagerIds is a single string written verbatim as field 3. Nothing here parses
        // it into individual ids.
        string unlockedManagerIds = message.unlockedManagerIds;
        {
            if ((object) unlockedManagerIds == null)
            {
                
            }
            else
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(unlockedManagerIds, writer);
            }
        }
    }
    
    {
        int xpToLevelUp = message.xpToLevelUp;
        if (xpToLevelUp != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(xpToLevelUp, writer);
        }
    }
    
    }
    /// <summary>
    /// Maps field 1 to level, 2 to maxStamina, 3 to unlockedManagerIds and 4 to xpToLevelUp.
    /// Because the != tests nest four deep, an unknown field is recognised only after all four
    /// comparisons fail, and it is then skipped.
    /// </summary>
    private static ConfigLevelInformation Read(ConfigLevelInformation instance, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    if (field != 3)
                    {
                        if (field != 4)
                        {
                            if (instance == null)
                            {
                                instance = new ConfigLevelInformation();
                                ProtoReader.NoteObject((object) instance, reader);
                            }
                            reader.SkipField();
                        }
                        else
                        {
                            if (instance == null)
                            {
                                instance = new ConfigLevelInformation();
                                ProtoReader.NoteObject((object) instance, reader);
                            }
                            // xpToLevelUp is read as a signed Int32, so a negative value written
                            // by WriteInt32 comes back unchanged.
                            int num = reader.ReadInt32();
                            instance.xpToLevelUp = num;
                        }
                    }
                    else
                    {
                        if (instance == null)
                        {
                            instance = new ConfigLevelInformation();
                            ProtoReader.NoteObject((object) instance, reader);
                        }
                        string managerIds = reader.ReadString();
                        if (managerIds != null)
                            instance.unlockedManagerIds = managerIds;
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        instance = new ConfigLevelInformation();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    int num = reader.ReadInt32();
                    instance.maxStamina = num;
                }
            }
            else
            {
                if (instance == null)
                {
                    instance = new ConfigLevelInformation();
                    ProtoReader.NoteObject((object) instance, reader);
                }
                int num = reader.ReadInt32();
                instance.level = num;
            }
        }
        // An empty message gives a new ConfigLevelInformation with every member at its initial
        // value, the same state Write skips entirely.
        if (instance == null)
        {
            instance = new ConfigLevelInformation();
            ProtoReader.NoteObject((object) instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Handles two strings: lookupUniqueKey as field 1 and targetName as field 2. With both null no
    /// bytes are written, and Read then returns a default object.
    /// </summary>
    private static void Write(ConfigLocalizedField message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(ConfigLocalizedField))
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigLocalizedField), message.GetType());
        
    {
        string lookupKey = message.lookupUniqueKey;
        {
            if ((object) lookupKey == null)
            {
                
            }
            else
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(lookupKey, writer);
            }
        }
    }
    {
        string targetName = message.targetName;
        {
            if ((object) targetName == null)
            {
                
            }
            else
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(targetName, writer);
            }
        }
    }
    
    }
    /// <summary>
    /// Reads field 1 into lookupUniqueKey and field 2 into targetName, and skips everything else. A
    /// caller-supplied instance keeps any string whose field is absent from the stream.
    /// </summary>
    private static ConfigLocalizedField Read(ConfigLocalizedField instance, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    if (instance == null)
                    {
                        instance = new ConfigLocalizedField();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    reader.SkipField();
                }
                else
                {
                    if (instance == null)
                    {
                        instance = new ConfigLocalizedField();
                        ProtoReader.NoteObject((object) instance, reader);
                    }
                    string targetName = reader.ReadString();
                    if (targetName != null)
                        instance.targetName = targetName;
                }
            }
            else
            {
                if (instance == null)
                {
                    instance = new ConfigLocalizedField();
                    ProtoReader.NoteObject((object) instance, reader);
                }
                string lookupKey = reader.ReadString();
                if (lookupKey != null)
                    instance.lookupUniqueKey = lookupKey;
            }
        }
        if (instance == null)
        {
            instance = new ConfigLocalizedField();
            ProtoReader.NoteObject((object) instance, reader);
        }
        return instance;
    }
    
    /// <summary>
    /// Writes nine members as fields 1 to 9, with integers as Variant and the three
    /// XP-per-opponent-level floats as Fixed32 through WriteSingle. Each value is tested inline,
    /// and any default value is omitted.
    /// </summary>
    private static void Write(ConfigMatch message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(ConfigMatch))
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigMatch), message.GetType());
        // The three base scout-point amounts for draw, lose and win take fields 1, 2 and 3, each
        // written only when non-zero.
        int baseScoutPointsEarnedWhenDraw = message.baseScoutPointsEarnedWhenDraw;
        if (baseScoutPointsEarnedWhenDraw != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(baseScoutPointsEarnedWhenDraw, writer);
        }
        int baseScoutPointsEarnedWhenLose = message.baseScoutPointsEarnedWhenLose;
        if (baseScoutPointsEarnedWhenLose != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(baseScoutPointsEarnedWhenLose, writer);
        }
        int baseScoutPointsEarnedWhenWin = message.baseScoutPointsEarnedWhenWin;
        if (baseScoutPointsEarnedWhenWin != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(baseScoutPointsEarnedWhenWin, writer);
        }
        // battleHistorySize is sent as field 4 with no range check, so a negative size is written
        // as given.
        int battleHistorySize = message.battleHistorySize;
        if (battleHistorySize != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(battleHistorySize, writer);
        }
        float drawXpEarnedPerOpponentLevel = message.drawXpEarnedPerOpponentLevel;
        // The float is widened to double before the comparison with 0.0. Both +0 and -0 compare
        // equal and are skipped, while NaN compares unequal and is written.
        if ((double) drawXpEarnedPerOpponentLevel != 0.0)
        {
            // Fixed32 is the wire type that matches WriteSingle. The float always takes four bytes
            // after the header, whatever its size.
            ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(drawXpEarnedPerOpponentLevel, writer);
        }
        float loseXpEarnedPerOpponentLevel = message.loseXpEarnedPerOpponentLevel;
        if ((double) loseXpEarnedPerOpponentLevel != 0.0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(loseXpEarnedPerOpponentLevel, writer);
        }
        // The local named scoreDiffForPreview holds previewScoreDiff, which goes out as field 7
        // when non-zero.
        int scoreDiffForPreview = message.previewScoreDiff;
        if (scoreDiffForPreview != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(scoreDiffForPreview, writer);
        }
        // Field 8 is an int factor, so it uses Variant even though it sits between the float
        // fields 6 and 9.
        int scoutPointsEarnedPerGoalDiffFactor = message.scoutPointsEarnedPerGoalDiffFactor;
        if (scoutPointsEarnedPerGoalDiffFactor != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(scoutPointsEarnedPerGoalDiffFactor, writer);
        }
        // As with fields 5 and 6, a win XP factor of exactly zero is omitted. After reading, the
        // member is then whatever the target object holds.
        float winXpEarnedPerOpponentLevel = message.winXpEarnedPerOpponentLevel;
        if ((double) winXpEarnedPerOpponentLevel != 0.0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(winXpEarnedPerOpponentLevel, writer);
        }
    }
    
}
