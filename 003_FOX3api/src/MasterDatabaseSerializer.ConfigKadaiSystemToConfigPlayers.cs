public sealed partial class MasterDatabaseSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Reads one ConfigKadaiSystem message from the current reader position and returns it. When
    /// instance is null, a new object is created the first time any field is seen, or at the end if
    /// the message holds no fields, so the result is never null. When instance is passed in, fields
    /// that are read are merged into it. Repeated fields are appended to the lists it already
    /// holds, and single nested messages are merged into the objects it already holds.
    /// </summary>
    private static global::FOX3api.ConfigKadaiSystem Read(global::FOX3api.ConfigKadaiSystem instance, ProtoBuf.ProtoReader source)
    {
        // Holds the field number of the header just read. ReadFieldHeader returns 0 once the
        // current message or stream has no more fields, which ends the loop below.
        int fieldNumber;
        // Fields may arrive in any order and may repeat. Each pass handles exactly one field
        // occurrence, or one run of consecutive occurrences for list fields, and then asks for the
        // next header.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            {
                // Field numbers 1 to 18 are mapped to members. Every other number goes to the
                // default branch and is skipped, so data written with extra fields can still be
                // read.
                switch (fieldNumber)
                {
                    // Field 1 is a repeated list of ConfigChallengeCoeff sub-messages, each stored
                    // on the wire as its own length-delimited field 1 entry.
                    case 1:
                        {
                            // Every branch starts with this lazy creation because any field may be
                            // the first one in the message. NoteObject registers the new object
                            // with the reader before its members are filled, for the reader's
                            // object tracking.
                            if ((object)instance == null)
                            {
                                global::FOX3api.ConfigKadaiSystem obj2 = new global::FOX3api.ConfigKadaiSystem();
                                ProtoBuf.ProtoReader.NoteObject(obj2, source);
                                instance = obj2;
                            }
                            // obj3 is the list that receives items. obj4 keeps the list the
                            // instance already had, so it can be compared after the loop to tell
                            // whether a new list has to be stored.
                            System.Collections.Generic.List<global::FOX3api.ConfigChallengeCoeff> obj3 = instance.configChallengeCoeff;
                            System.Collections.Generic.List<global::FOX3api.ConfigChallengeCoeff> obj4 = obj3;
                            // An existing list is kept and appended to, not cleared. Reading into
                            // a populated instance therefore adds to its current entries rather
                            // than replacing them.
                            if ((object)obj3 == null)
                            {
                                obj3 = new System.Collections.Generic.List<global::FOX3api.ConfigChallengeCoeff>();
                            }
                            // The header for this field has already been consumed. Its number is
                            // saved so the loop can keep taking entries only while the following
                            // headers carry the same number.
                            var fieldNumber2 = source.FieldNumber;
                            // The do-while reads at least one element, because a header for this
                            // field was already seen. TryReadFieldHeader consumes the next header
                            // only if it matches the saved number. Any other number, or the end of
                            // the message, stops the loop and is left for ReadFieldHeader in the
                            // outer loop.
                            do
                            {
                                System.Collections.Generic.List<global::FOX3api.ConfigChallengeCoeff> obj5 = obj3;
                                // StartSubItem reads the element's length prefix and limits the
                                // reader to that element's bytes. The token must be handed back to
                                // EndSubItem for this same element.
                                ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Passing null asks for a fresh object. The call goes through the
                                // ConfigBaseObject2 overload, and the result is cast down, so an
                                // object of any other type raises InvalidCastException at this
                                // point.
                                global::FOX3api.ConfigChallengeCoeff obj6 = (global::FOX3api.ConfigChallengeCoeff)Read((global::FOX3api.ConfigBaseObject2)null, source);
                                // EndSubItem closes the element and returns the reader to the
                                // parent message. Skipping it would leave the reader confined to
                                // the element's bounds for the following fields.
                                ProtoBuf.ProtoReader.EndSubItem(token1, source);
                                // Elements are added in wire order, after any entries the list
                                // already held.
                                obj5.Add(obj6);
                            }
                            while (source.TryReadFieldHeader(fieldNumber2));

                            // If the instance already had a list, obj4 and obj3 are the same
                            // reference, and obj4 becomes null because the items went straight
                            // into that list. If the list was created above, obj4 becomes that new
                            // list. Example: field 1 arrives three times in a row with no list
                            // present. One new list receives three items and is then stored. If
                            // field 1 appears again after field 2, this branch runs again, finds
                            // that stored list, and appends to it without reassigning.
                            obj4 = ((object)obj4 == (object)obj3) ? null : obj3;
                            // Only a newly created list needs to be written back to the member. An
                            // existing list was already updated in place.
                            if ((object)obj4 != null)
                            {
                                instance.configChallengeCoeff = obj4;
                            }
                        }
                        // The list branch ends here. The outer loop then reads whatever header
                        // stopped the inner loop.
                        break;
                    // Field 2 is a single nested ConfigChallengePower message, not a list.
                    case 2:
                        {
                            if ((object)instance == null)
                            {
                                global::FOX3api.ConfigKadaiSystem obj7 = new global::FOX3api.ConfigKadaiSystem();
                                ProtoBuf.ProtoReader.NoteObject(obj7, source);
                                instance = obj7;
                            }
                            // The current member value is passed to Read, so a second occurrence
                            // of field 2 merges into the object built from the first one instead
                            // of replacing it.
                            global::FOX3api.ConfigChallengePower configChallengePower = instance.configChallengePower;
                            // The nested message is length-delimited, so it is bracketed by
                            // StartSubItem and EndSubItem in the same way as the list elements.
                            ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
                            global::FOX3api.ConfigChallengePower obj8 = Read(configChallengePower, source);
                            ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            global::FOX3api.ConfigChallengePower obj9 = obj8;
                            // The member is only overwritten with a non-null result. A null result
                            // leaves the previous value in place.
                            if ((object)obj9 != null)
                            {
                                instance.configChallengePower = obj9;
                            }
                        }
                        // Single-message fields have no inner loop, so each occurrence of field 2
                        // goes once through the outer loop.
                        break;
                    // Field 3 is a repeated ConfigChallengeSpecialEffect list. Unlike field 1, its
                    // elements are read through the ConfigBaseObject overload and cast down.
                    case 3:
                        {
                            if ((object)instance == null)
                            {
                                global::FOX3api.ConfigKadaiSystem obj10 = new global::FOX3api.ConfigKadaiSystem();
                                ProtoBuf.ProtoReader.NoteObject(obj10, source);
                                instance = obj10;
                            }
                            // The same rule applies as for field 1: an existing list keeps its
                            // entries and receives the new ones.
                            System.Collections.Generic.List<global::FOX3api.ConfigChallengeSpecialEffect> obj11 = instance.configChallengeSpecialEffect;
                            System.Collections.Generic.List<global::FOX3api.ConfigChallengeSpecialEffect> obj12 = obj11;
                            if ((object)obj11 == null)
                            {
                                obj11 = new System.Collections.Generic.List<global::FOX3api.ConfigChallengeSpecialEffect>();
                            }
                            // The saved number stops the inner loop at the first header that is
                            // not field 3.
                            var fieldNumber3 = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.List<global::FOX3api.ConfigChallengeSpecialEffect> obj13 = obj11;
                                ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Each element starts from null and is cast to
                                // ConfigChallengeSpecialEffect. A mismatched type fails the cast
                                // here.
                                global::FOX3api.ConfigChallengeSpecialEffect obj14 = (global::FOX3api.ConfigChallengeSpecialEffect)Read((global::FOX3api.ConfigBaseObject)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token3, source);
                                obj13.Add(obj14);
                            }
                            while (source.TryReadFieldHeader(fieldNumber3));

                            // The list is assigned back only when it was created in this pass.
                            obj12 = ((object)obj12 == (object)obj11) ? null : obj11;
                            if ((object)obj12 != null)
                            {
                                instance.configChallengeSpecialEffect = obj12;
                            }
                        }
                        break;
                    // Field 4 is a repeated ConfigChallengeSpecialTurns list, read through the
                    // ConfigBaseObject overload.
                    case 4:
                        {
                            if ((object)instance == null)
                            {
                                global::FOX3api.ConfigKadaiSystem obj15 = new global::FOX3api.ConfigKadaiSystem();
                                ProtoBuf.ProtoReader.NoteObject(obj15, source);
                                instance = obj15;
                            }
                            System.Collections.Generic.List<global::FOX3api.ConfigChallengeSpecialTurns> obj16 = instance.configChallengeSpecialTurns;
                            System.Collections.Generic.List<global::FOX3api.ConfigChallengeSpecialTurns> obj17 = obj16;
                            if ((object)obj16 == null)
                            {
                                obj16 = new System.Collections.Generic.List<global::FOX3api.ConfigChallengeSpecialTurns>();
                            }
                            // Consecutive field 4 entries are gathered by this inner loop. Later,
                            // separated entries are handled by a new pass that appends to the same
                            // list.
                            var fieldNumber4 = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.List<global::FOX3api.ConfigChallengeSpecialTurns> obj18 = obj16;
                                ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoReader.StartSubItem(source);
                                // The cast to ConfigChallengeSpecialTurns requires the base-type
                                // Read to return that exact type or a subtype.
                                global::FOX3api.ConfigChallengeSpecialTurns obj19 = (global::FOX3api.ConfigChallengeSpecialTurns)Read((global::FOX3api.ConfigBaseObject)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token4, source);
                                obj18.Add(obj19);
                            }
                            while (source.TryReadFieldHeader(fieldNumber4));

                            // This reuses the reference comparison: no assignment is needed when
                            // the items went into an existing list.
                            obj17 = ((object)obj17 == (object)obj16) ? null : obj16;
                            if ((object)obj17 != null)
                            {
                                instance.configChallengeSpecialTurns = obj17;
                            }
                        }
                        break;
                    // Field 5 is a repeated ConfigChallengeStory list, read element by element
                    // through the base-type overload.
                    case 5:
                        {
                            if ((object)instance == null)
                            {
                                global::FOX3api.ConfigKadaiSystem obj20 = new global::FOX3api.ConfigKadaiSystem();
                                ProtoBuf.ProtoReader.NoteObject(obj20, source);
                                instance = obj20;
                            }
                            System.Collections.Generic.List<global::FOX3api.ConfigChallengeStory> obj21 = instance.configChallengeStory;
                            System.Collections.Generic.List<global::FOX3api.ConfigChallengeStory> obj22 = obj21;
                            if ((object)obj21 == null)
                            {
                                obj21 = new System.Collections.Generic.List<global::FOX3api.ConfigChallengeStory>();
                            }
                            var fieldNumber5 = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.List<global::FOX3api.ConfigChallengeStory> obj23 = obj21;
                                ProtoBuf.SubItemToken token5 = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Each story element is a separate length-delimited sub-message,
                                // read from null and cast down.
                                global::FOX3api.ConfigChallengeStory obj24 = (global::FOX3api.ConfigChallengeStory)Read((global::FOX3api.ConfigBaseObject)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token5, source);
                                obj23.Add(obj24);
                            }
                            while (source.TryReadFieldHeader(fieldNumber5));

                            // A newly created story list is stored. An existing one was already
                            // extended in place.
                            obj22 = ((object)obj22 == (object)obj21) ? null : obj21;
                            if ((object)obj22 != null)
                            {
                                instance.configChallengeStory = obj22;
                            }
                        }
                        break;
                    // Field 6 is a repeated ConfigChallengeSuccessCoeff list. It is read through
                    // the ConfigBaseObject overload, not the ConfigBaseObject2 overload used by
                    // field 1.
                    case 6:
                        {
                            if ((object)instance == null)
                            {
                                global::FOX3api.ConfigKadaiSystem obj25 = new global::FOX3api.ConfigKadaiSystem();
                                ProtoBuf.ProtoReader.NoteObject(obj25, source);
                                instance = obj25;
                            }
                            System.Collections.Generic.List<global::FOX3api.ConfigChallengeSuccessCoeff> obj26 = instance.configChallengeSuccessCoeff;
                            System.Collections.Generic.List<global::FOX3api.ConfigChallengeSuccessCoeff> obj27 = obj26;
                            if ((object)obj26 == null)
                            {
                                obj26 = new System.Collections.Generic.List<global::FOX3api.ConfigChallengeSuccessCoeff>();
                            }
                            var fieldNumber6 = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.List<global::FOX3api.ConfigChallengeSuccessCoeff> obj28 = obj26;
                                ProtoBuf.SubItemToken token6 = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Each success coefficient entry is read through the base-type
                                // overload and cast. An element of another type fails the cast.
                                global::FOX3api.ConfigChallengeSuccessCoeff obj29 = (global::FOX3api.ConfigChallengeSuccessCoeff)Read((global::FOX3api.ConfigBaseObject)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token6, source);
                                obj28.Add(obj29);
                            }
                            while (source.TryReadFieldHeader(fieldNumber6));

                            // Only a list created during this pass is stored on the instance.
                            obj27 = ((object)obj27 == (object)obj26) ? null : obj26;
                            if ((object)obj27 != null)
                            {
                                instance.configChallengeSuccessCoeff = obj27;
                            }
                        }
                        break;
                    // Field 7 is a repeated ConfigGroupKadaiLimit list. This is the only list here
                    // whose elements come from a typed Read overload, so no cast is involved.
                    case 7:
                        {
                            if ((object)instance == null)
                            {
                                global::FOX3api.ConfigKadaiSystem obj30 = new global::FOX3api.ConfigKadaiSystem();
                                ProtoBuf.ProtoReader.NoteObject(obj30, source);
                                instance = obj30;
                            }
                            System.Collections.Generic.List<global::FOX3api.ConfigGroupKadaiLimit> obj31 = instance.configGroupKadaiLimit;
                            System.Collections.Generic.List<global::FOX3api.ConfigGroupKadaiLimit> obj32 = obj31;
                            if ((object)obj31 == null)
                            {
                                obj31 = new System.Collections.Generic.List<global::FOX3api.ConfigGroupKadaiLimit>();
                            }
                            var fieldNumber7 = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.List<global::FOX3api.ConfigGroupKadaiLimit> obj33 = obj31;
                                ProtoBuf.SubItemToken token7 = ProtoBuf.ProtoReader.StartSubItem(source);
                                // The typed overload takes and returns ConfigGroupKadaiLimit
                                // directly, so its result is added without conversion.
                                global::FOX3api.ConfigGroupKadaiLimit obj34 = Read((global::FOX3api.ConfigGroupKadaiLimit)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token7, source);
                                obj33.Add(obj34);
                            }
                            while (source.TryReadFieldHeader(fieldNumber7));

                            // This follows the same store-only-if-new rule as the other lists.
                            obj32 = ((object)obj32 == (object)obj31) ? null : obj31;
                            if ((object)obj32 != null)
                            {
                                instance.configGroupKadaiLimit = obj32;
                            }
                        }
                        break;
                    // Field 8 is a repeated ConfigKadaiCondition list, read through the base-type
                    // overload.
                    case 8:
                        {
                            if ((object)instance == null)
                            {
                                global::FOX3api.ConfigKadaiSystem obj35 = new global::FOX3api.ConfigKadaiSystem();
                                ProtoBuf.ProtoReader.NoteObject(obj35, source);
                                instance = obj35;
                            }
                            System.Collections.Generic.List<global::FOX3api.ConfigKadaiCondition> obj36 = instance.configKadaiCondition;
                            System.Collections.Generic.List<global::FOX3api.ConfigKadaiCondition> obj37 = obj36;
                            if ((object)obj36 == null)
                            {
                                obj36 = new System.Collections.Generic.List<global::FOX3api.ConfigKadaiCondition>();
                            }
                            var fieldNumber8 = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.List<global::FOX3api.ConfigKadaiCondition> obj38 = obj36;
                                ProtoBuf.SubItemToken token8 = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Conditions start from null and are cast after reading. A
                                // mismatched element type fails the cast.
                                global::FOX3api.ConfigKadaiCondition obj39 = (global::FOX3api.ConfigKadaiCondition)Read((global::FOX3api.ConfigBaseObject)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token8, source);
                                obj38.Add(obj39);
                            }
                            while (source.TryReadFieldHeader(fieldNumber8));

                            // An existing condition list has already been extended in place, so it
                            // is not reassigned.
                            obj37 = ((object)obj37 == (object)obj36) ? null : obj36;
                            if ((object)obj37 != null)
                            {
                                instance.configKadaiCondition = obj37;
                            }
                        }
                        break;
                    // Field 9 is a repeated ConfigKadaiFilter list that follows the same
                    // append-and-store pattern.
                    case 9:
                        {
                            if ((object)instance == null)
                            {
                                global::FOX3api.ConfigKadaiSystem obj40 = new global::FOX3api.ConfigKadaiSystem();
                                ProtoBuf.ProtoReader.NoteObject(obj40, source);
                                instance = obj40;
                            }
                            System.Collections.Generic.List<global::FOX3api.ConfigKadaiFilter> obj41 = instance.configKadaiFilter;
                            System.Collections.Generic.List<global::FOX3api.ConfigKadaiFilter> obj42 = obj41;
                            if ((object)obj41 == null)
                            {
                                obj41 = new System.Collections.Generic.List<global::FOX3api.ConfigKadaiFilter>();
                            }
                            var fieldNumber9 = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.List<global::FOX3api.ConfigKadaiFilter> obj43 = obj41;
                                ProtoBuf.SubItemToken token9 = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Each filter is read through the base-type overload and cast to
                                // ConfigKadaiFilter.
                                global::FOX3api.ConfigKadaiFilter obj44 = (global::FOX3api.ConfigKadaiFilter)Read((global::FOX3api.ConfigBaseObject)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token9, source);
                                obj43.Add(obj44);
                            }
                            while (source.TryReadFieldHeader(fieldNumber9));

                            obj42 = ((object)obj42 == (object)obj41) ? null : obj41;
                            if ((object)obj42 != null)
                            {
                                instance.configKadaiFilter = obj42;
                            }
                        }
                        break;
                    // Field 10 is a repeated ConfigKadaiItem list.
                    case 10:
                        {
                            if ((object)instance == null)
                            {
                                global::FOX3api.ConfigKadaiSystem obj45 = new global::FOX3api.ConfigKadaiSystem();
                                ProtoBuf.ProtoReader.NoteObject(obj45, source);
                                instance = obj45;
                            }
                            System.Collections.Generic.List<global::FOX3api.ConfigKadaiItem> obj46 = instance.configKadaiItem;
                            System.Collections.Generic.List<global::FOX3api.ConfigKadaiItem> obj47 = obj46;
                            if ((object)obj46 == null)
                            {
                                obj46 = new System.Collections.Generic.List<global::FOX3api.ConfigKadaiItem>();
                            }
                            var fieldNumber10 = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.List<global::FOX3api.ConfigKadaiItem> obj48 = obj46;
                                ProtoBuf.SubItemToken token10 = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Item elements are read from null through the ConfigBaseObject
                                // overload and then cast.
                                global::FOX3api.ConfigKadaiItem obj49 = (global::FOX3api.ConfigKadaiItem)Read((global::FOX3api.ConfigBaseObject)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token10, source);
                                obj48.Add(obj49);
                            }
                            while (source.TryReadFieldHeader(fieldNumber10));

                            // The new or existing list is resolved in the same way as for field 1.
                            obj47 = ((object)obj47 == (object)obj46) ? null : obj46;
                            if ((object)obj47 != null)
                            {
                                instance.configKadaiItem = obj47;
                            }
                        }
                        break;
                    // Field 11 is a repeated ConfigKadaiItemRarity list.
                    case 11:
                        {
                            if ((object)instance == null)
                            {
                                global::FOX3api.ConfigKadaiSystem obj50 = new global::FOX3api.ConfigKadaiSystem();
                                ProtoBuf.ProtoReader.NoteObject(obj50, source);
                                instance = obj50;
                            }
                            System.Collections.Generic.List<global::FOX3api.ConfigKadaiItemRarity> obj51 = instance.configKadaiItemRarity;
                            System.Collections.Generic.List<global::FOX3api.ConfigKadaiItemRarity> obj52 = obj51;
                            if ((object)obj51 == null)
                            {
                                obj51 = new System.Collections.Generic.List<global::FOX3api.ConfigKadaiItemRarity>();
                            }
                            var fieldNumber11 = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.List<global::FOX3api.ConfigKadaiItemRarity> obj53 = obj51;
                                ProtoBuf.SubItemToken token11 = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Each rarity entry is its own sub-message, read through the
                                // base-type overload and cast.
                                global::FOX3api.ConfigKadaiItemRarity obj54 = (global::FOX3api.ConfigKadaiItemRarity)Read((global::FOX3api.ConfigBaseObject)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token11, source);
                                obj53.Add(obj54);
                            }
                            while (source.TryReadFieldHeader(fieldNumber11));

                            obj52 = ((object)obj52 == (object)obj51) ? null : obj51;
                            if ((object)obj52 != null)
                            {
                                instance.configKadaiItemRarity = obj52;
                            }
                        }
                        break;
                    // Field 12 is a repeated ConfigKadaiManager list.
                    case 12:
                        {
                            if ((object)instance == null)
                            {
                                global::FOX3api.ConfigKadaiSystem obj55 = new global::FOX3api.ConfigKadaiSystem();
                                ProtoBuf.ProtoReader.NoteObject(obj55, source);
                                instance = obj55;
                            }
                            System.Collections.Generic.List<global::FOX3api.ConfigKadaiManager> obj56 = instance.configKadaiManager;
                            System.Collections.Generic.List<global::FOX3api.ConfigKadaiManager> obj57 = obj56;
                            if ((object)obj56 == null)
                            {
                                obj56 = new System.Collections.Generic.List<global::FOX3api.ConfigKadaiManager>();
                            }
                            var fieldNumber12 = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.List<global::FOX3api.ConfigKadaiManager> obj58 = obj56;
                                ProtoBuf.SubItemToken token12 = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Manager entries are read from null and cast. An element whose
                                // type differs fails the cast.
                                global::FOX3api.ConfigKadaiManager obj59 = (global::FOX3api.ConfigKadaiManager)Read((global::FOX3api.ConfigBaseObject)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token12, source);
                                obj58.Add(obj59);
                            }
                            while (source.TryReadFieldHeader(fieldNumber12));

                            obj57 = ((object)obj57 == (object)obj56) ? null : obj56;
                            if ((object)obj57 != null)
                            {
                                instance.configKadaiManager = obj57;
                            }
                        }
                        break;
                    // Field 13 is a repeated ConfigKadaiManagerMessage list.
                    case 13:
                        {
                            if ((object)instance == null)
                            {
                                global::FOX3api.ConfigKadaiSystem obj60 = new global::FOX3api.ConfigKadaiSystem();
                                ProtoBuf.ProtoReader.NoteObject(obj60, source);
                                instance = obj60;
                            }
                            System.Collections.Generic.List<global::FOX3api.ConfigKadaiManagerMessage> obj61 = instance.configKadaiManagerMessage;
                            System.Collections.Generic.List<global::FOX3api.ConfigKadaiManagerMessage> obj62 = obj61;
                            if ((object)obj61 == null)
                            {
                                obj61 = new System.Collections.Generic.List<global::FOX3api.ConfigKadaiManagerMessage>();
                            }
                            var fieldNumber13 = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.List<global::FOX3api.ConfigKadaiManagerMessage> obj63 = obj61;
                                ProtoBuf.SubItemToken token13 = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Message entries go through the base-type overload and the cast,
                                // like the other lists that use it.
                                global::FOX3api.ConfigKadaiManagerMessage obj64 = (global::FOX3api.ConfigKadaiManagerMessage)Read((global::FOX3api.ConfigBaseObject)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token13, source);
                                obj63.Add(obj64);
                            }
                            while (source.TryReadFieldHeader(fieldNumber13));

                            obj62 = ((object)obj62 == (object)obj61) ? null : obj61;
                            if ((object)obj62 != null)
                            {
                                instance.configKadaiManagerMessage = obj62;
                            }
                        }
                        break;
                    // Field 14 is a repeated ConfigKadaiManagerRarity list.
                    case 14:
                        {
                            if ((object)instance == null)
                            {
                                global::FOX3api.ConfigKadaiSystem obj65 = new global::FOX3api.ConfigKadaiSystem();
                                ProtoBuf.ProtoReader.NoteObject(obj65, source);
                                instance = obj65;
                            }
                            System.Collections.Generic.List<global::FOX3api.ConfigKadaiManagerRarity> obj66 = instance.configKadaiManagerRarity;
                            System.Collections.Generic.List<global::FOX3api.ConfigKadaiManagerRarity> obj67 = obj66;
                            if ((object)obj66 == null)
                            {
                                obj66 = new System.Collections.Generic.List<global::FOX3api.ConfigKadaiManagerRarity>();
                            }
                            var fieldNumber14 = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.List<global::FOX3api.ConfigKadaiManagerRarity> obj68 = obj66;
                                ProtoBuf.SubItemToken token14 = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Each entry is bracketed by its own sub-item token before being
                                // cast and appended.
                                global::FOX3api.ConfigKadaiManagerRarity obj69 = (global::FOX3api.ConfigKadaiManagerRarity)Read((global::FOX3api.ConfigBaseObject)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token14, source);
                                obj68.Add(obj69);
                            }
                            while (source.TryReadFieldHeader(fieldNumber14));

                            obj67 = ((object)obj67 == (object)obj66) ? null : obj66;
                            if ((object)obj67 != null)
                            {
                                instance.configKadaiManagerRarity = obj67;
                            }
                        }
                        break;
                    // Field 15 is a single nested ConfigKadaiXP message. Like field 2, it is
                    // merged into the existing object.
                    case 15:
                        {
                            if ((object)instance == null)
                            {
                                global::FOX3api.ConfigKadaiSystem obj70 = new global::FOX3api.ConfigKadaiSystem();
                                ProtoBuf.ProtoReader.NoteObject(obj70, source);
                                instance = obj70;
                            }
                            global::FOX3api.ConfigKadaiXP configKadaiXP = instance.configKadaiXP;
                            ProtoBuf.SubItemToken token15 = ProtoBuf.ProtoReader.StartSubItem(source);
                            // The current value goes in, so a repeated field 15 adds to the same
                            // object. When the member is null, Read receives null.
                            global::FOX3api.ConfigKadaiXP obj71 = Read(configKadaiXP, source);
                            ProtoBuf.ProtoReader.EndSubItem(token15, source);
                            global::FOX3api.ConfigKadaiXP obj72 = obj71;
                            // A null result leaves the previous member untouched.
                            if ((object)obj72 != null)
                            {
                                instance.configKadaiXP = obj72;
                            }
                        }
                        break;
                    // Field 16 is a repeated ConfigPlayerParameterRarity list. Its field number is
                    // one higher than the counter names used for it, so the names are not a guide
                    // to the wire numbers.
                    case 16:
                        {
                            if ((object)instance == null)
                            {
                                global::FOX3api.ConfigKadaiSystem obj73 = new global::FOX3api.ConfigKadaiSystem();
                                ProtoBuf.ProtoReader.NoteObject(obj73, source);
                                instance = obj73;
                            }
                            System.Collections.Generic.List<global::FOX3api.ConfigPlayerParameterRarity> obj74 = instance.configPlayerParameterRarity;
                            System.Collections.Generic.List<global::FOX3api.ConfigPlayerParameterRarity> obj75 = obj74;
                            if ((object)obj74 == null)
                            {
                                obj74 = new System.Collections.Generic.List<global::FOX3api.ConfigPlayerParameterRarity>();
                            }
                            // fieldNumber15 holds the header number for field 16, because the
                            // local names are numbered separately from the case labels.
                            var fieldNumber15 = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.List<global::FOX3api.ConfigPlayerParameterRarity> obj76 = obj74;
                                ProtoBuf.SubItemToken token16 = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Rarity parameters are read through the base-type overload and
                                // cast down.
                                global::FOX3api.ConfigPlayerParameterRarity obj77 = (global::FOX3api.ConfigPlayerParameterRarity)Read((global::FOX3api.ConfigBaseObject)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token16, source);
                                obj76.Add(obj77);
                            }
                            while (source.TryReadFieldHeader(fieldNumber15));

                            obj75 = ((object)obj75 == (object)obj74) ? null : obj74;
                            if ((object)obj75 != null)
                            {
                                instance.configPlayerParameterRarity = obj75;
                            }
                        }
                        break;
                    // Field 17 is a repeated ConfigTrainingSettings list.
                    case 17:
                        {
                            if ((object)instance == null)
                            {
                                global::FOX3api.ConfigKadaiSystem obj78 = new global::FOX3api.ConfigKadaiSystem();
                                ProtoBuf.ProtoReader.NoteObject(obj78, source);
                                instance = obj78;
                            }
                            System.Collections.Generic.List<global::FOX3api.ConfigTrainingSettings> obj79 = instance.configTrainingSettings;
                            System.Collections.Generic.List<global::FOX3api.ConfigTrainingSettings> obj80 = obj79;
                            if ((object)obj79 == null)
                            {
                                obj79 = new System.Collections.Generic.List<global::FOX3api.ConfigTrainingSettings>();
                            }
                            var fieldNumber16 = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.List<global::FOX3api.ConfigTrainingSettings> obj81 = obj79;
                                ProtoBuf.SubItemToken token17 = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Each training settings entry is read from null through the
                                // base-type overload and cast.
                                global::FOX3api.ConfigTrainingSettings obj82 = (global::FOX3api.ConfigTrainingSettings)Read((global::FOX3api.ConfigBaseObject)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token17, source);
                                obj81.Add(obj82);
                            }
                            while (source.TryReadFieldHeader(fieldNumber16));

                            // The list is stored only if it was created here.
                            obj80 = ((object)obj80 == (object)obj79) ? null : obj79;
                            if ((object)obj80 != null)
                            {
                                instance.configTrainingSettings = obj80;
                            }
                        }
                        break;
                    // Field 18 is a single nested ConfigTutorialTrainingSteps message. Unlike
                    // fields 2 and 15, its current value is passed through the ConfigBaseObject
                    // overload and the result is cast back.
                    case 18:
                        {
                            if ((object)instance == null)
                            {
                                global::FOX3api.ConfigKadaiSystem obj83 = new global::FOX3api.ConfigKadaiSystem();
                                ProtoBuf.ProtoReader.NoteObject(obj83, source);
                                instance = obj83;
                            }
                            global::FOX3api.ConfigTutorialTrainingSteps configTutorialTrainingSteps = instance.configTutorialTrainingSteps;
                            ProtoBuf.SubItemToken token18 = ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing the existing value lets repeated occurrences merge. The cast
                            // fails if the base-type Read returns a different type.
                            global::FOX3api.ConfigTutorialTrainingSteps obj84 = (global::FOX3api.ConfigTutorialTrainingSteps)Read((global::FOX3api.ConfigBaseObject)configTutorialTrainingSteps, source);
                            ProtoBuf.ProtoReader.EndSubItem(token18, source);
                            global::FOX3api.ConfigTutorialTrainingSteps obj85 = obj84;
                            // A null result keeps whatever value the member already held.
                            if ((object)obj85 != null)
                            {
                                instance.configTutorialTrainingSteps = obj85;
                            }
                        }
                        break;
                    // Unknown field numbers still cause the instance to be created. A message made
                    // only of unrecognised fields therefore yields an empty object, not null.
                    default:
                        {
                            if ((object)instance == null)
                            {
                                global::FOX3api.ConfigKadaiSystem obj86 = new global::FOX3api.ConfigKadaiSystem();
                                ProtoBuf.ProtoReader.NoteObject(obj86, source);
                                instance = obj86;
                            }
                            // SkipField consumes the field's payload according to its wire type.
                            // Without it, the next ReadFieldHeader would start in the middle of
                            // that payload.
                            source.SkipField();
                        }
                        break;
                }
            }
        }
        // A message with no fields at all never enters a branch, so the object is created here.
        // Its members then keep whatever the constructor assigns.
        if ((object)instance == null)
        {
            global::FOX3api.ConfigKadaiSystem obj87 = new global::FOX3api.ConfigKadaiSystem();
            ProtoBuf.ProtoReader.NoteObject(obj87, source);
            instance = obj87;
        }

        // The returned reference is either the caller's instance or the newly created one.
        return instance;
    }

    /// <summary>
    /// Writes a ConfigPlayers object as up to five repeated sub-message fields, numbered 1 to 5, in
    /// ascending order. Each list element becomes one length-delimited field occurrence.
    /// </summary>
    private static void Write(global::FOX3api.ConfigPlayers instance, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact ConfigPlayers type is accepted. A derived type is rejected through
        // ThrowUnexpectedSubtype because this method writes only the members listed here.
        if ((object)((object)instance).GetType() != (object)typeof(global::FOX3api.ConfigPlayers))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigPlayers), ((object)instance).GetType());
        }

        // Field 1 comes from configPlayer. obj3 is the same reference, used for the loop.
        System.Collections.Generic.List<global::FOX3api.ConfigPlayer> obj2 = instance.configPlayer;
        System.Collections.Generic.List<global::FOX3api.ConfigPlayer> obj3 = obj2;
        // A null list writes nothing. An empty list also writes nothing, so the output cannot tell
        // the two apart.
        if ((object)obj2 != null)
        {
            // The repeated field is not packed: each element gets its own header with the same
            // number 1. Example: three players produce three field 1 entries in list order.
            foreach (global::FOX3api.ConfigPlayer obj4 in obj3)
            {
                // WireType.String marks a length-delimited value, which sub-messages require.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                // StartSubItem receives the element itself along with the writer and opens a
                // length-delimited section. The token must be passed to EndSubItem for the same
                // element.
                ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoWriter.StartSubItem(obj4, dest);
                // The element is written through the ConfigBaseObject overload, not one typed for
                // ConfigPlayer.
                Write((global::FOX3api.ConfigBaseObject)obj4, dest);
                // EndSubItem closes the section opened for this element before the next header is
                // written.
                ProtoBuf.ProtoWriter.EndSubItem(token1, dest);
            }

        }

        // Field 2 comes from configPlayerLeague and follows the same per-element pattern. A null
        // list is skipped.
        System.Collections.Generic.List<global::FOX3api.ConfigPlayerLeague> obj5 = instance.configPlayerLeague;
        System.Collections.Generic.List<global::FOX3api.ConfigPlayerLeague> obj6 = obj5;
        if ((object)obj5 != null)
        {
            foreach (global::FOX3api.ConfigPlayerLeague obj7 in obj6)
            {
                // Each league entry carries header 2 with the length-delimited wire type.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(obj7, dest);
                // League elements are also written through the ConfigBaseObject overload.
                Write((global::FOX3api.ConfigBaseObject)obj7, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }

        }

        // Field 3 comes from configPlayerNationality. It is skipped when the list is null.
        System.Collections.Generic.List<global::FOX3api.ConfigPlayerNationality> obj8 = instance.configPlayerNationality;
        System.Collections.Generic.List<global::FOX3api.ConfigPlayerNationality> obj9 = obj8;
        if ((object)obj8 != null)
        {
            foreach (global::FOX3api.ConfigPlayerNationality obj10 in obj9)
            {
                // Header 3 is written once per nationality entry.
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem(obj10, dest);
                // Each nationality is written inside its own sub-item section.
                Write((global::FOX3api.ConfigBaseObject)obj10, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
            }

        }

        // Field 4 comes from configPlayerTeam and is written after the nationality entries,
        // keeping the ascending field order.
        System.Collections.Generic.List<global::FOX3api.ConfigPlayerTeam> obj11 = instance.configPlayerTeam;
        System.Collections.Generic.List<global::FOX3api.ConfigPlayerTeam> obj12 = obj11;
        if ((object)obj11 != null)
        {
            foreach (global::FOX3api.ConfigPlayerTeam obj13 in obj12)
            {
                // Header 4 is repeated once for every team element.
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoWriter.StartSubItem(obj13, dest);
                // Team elements go through the base-type Write between StartSubItem and
                // EndSubItem.
                Write((global::FOX3api.ConfigBaseObject)obj13, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token4, dest);
            }

        }

        // Field 5 comes from configSelectionInfo and is the last member written. A null list
        // leaves the output ending after field 4.
        System.Collections.Generic.List<global::FOX3api.ConfigSelectionInfo> obj14 = instance.configSelectionInfo;
        System.Collections.Generic.List<global::FOX3api.ConfigSelectionInfo> obj15 = obj14;
        if ((object)obj14 != null)
        {
            foreach (global::FOX3api.ConfigSelectionInfo obj16 in obj15)
            {
                // Header 5 is written with the length-delimited wire type for each selection
                // entry.
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token5 = ProtoBuf.ProtoWriter.StartSubItem(obj16, dest);
                // Each selection entry is written through the ConfigBaseObject overload.
                Write((global::FOX3api.ConfigBaseObject)obj16, dest);
                // Closing the final section completes the last element. No terminator follows,
                // because the enclosing writer marks where the message ends.
                ProtoBuf.ProtoWriter.EndSubItem(token5, dest);
            }
        }
    }
}
