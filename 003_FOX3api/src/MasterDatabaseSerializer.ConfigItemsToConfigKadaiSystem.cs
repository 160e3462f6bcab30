/*
 * Converts between protobuf wire data and two configuration containers inside the partial
 * MasterDatabaseSerializer type model: Read fills a ConfigItems from a ProtoReader, and Write
 * emits a ConfigKadaiSystem to a ProtoWriter. Both methods handle fields the same way. Each member
 * maps to one field number, and each entry is a length-delimited sub-message. StartSubItem opens
 * it, another Read or Write overload of this class fills or emits it, and EndSubItem closes it.
 * Read loops over field headers until ReadFieldHeader returns zero or less, creates the
 * ConfigItems lazily, appends each run of repeated entries to its list and skips unknown numbers.
 * Write walks its fields in ascending number order and leaves out any null list or null object.
 */
using FOX3api;
using System;
using System.Collections.Generic;
using UnityEngine;


public sealed partial class MasterDatabaseSerializer : global::ProtoBuf.Meta.TypeModel {
/// <summary>
/// Reads one ConfigItems message and merges into instance when the caller passes one; otherwise it
/// creates one at the first field or at the end, so the result is never null. Field numbers 1 to 11
/// map in order to configClubEmblemItem, configCurrencyItem, configExpireRecoveryItem,
/// configGachaTicketExpiration, configGachaTicketItem, configIncreaseAttributeItem,
/// configLeagueEmblemItem, configPlayerItem, configPointItem, configPresentBoxExpiration and
/// configRecoveryItem. The nested chain below tests them from 1 upward, so the deepest branches
/// handle the highest numbers.
/// </summary>
private static global::FOX3api.ConfigItems Read(global::FOX3api.ConfigItems instance, global::ProtoBuf.ProtoReader source)
    {
        // Holds the field number of the header just read; a value of zero or less means the end of
        // the message has been reached.
        int num;
        // Fields may arrive in any order, and one field number may appear in several separate
        // runs. Each pass of this loop handles one run of one field number.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // Each failed test passes control one level deeper. A header of 1 lands in the final
            // else branch at the bottom of the chain, 2 in the branch above it, and so on up to 11
            // in the innermost else.
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (num != 4)
                        {
                            if (num != 5)
                            {
                                if (num != 6)
                                {
                                    if (num != 7)
                                    {
                                        if (num != 8)
                                        {
                                            if (num != 9)
                                            {
                                                if (num != 10)
                                                {
                                                    if (num != 11)
                                                    {
                                                        // Reached only for field numbers outside 1 to 11.
                                                        // The instance is still created here, so a message
                                                        // made only of unknown fields returns an empty,
                                                        // non-null ConfigItems.
                                                        if (instance == null)
                                                        {
                                                            // The object only comes into being once a field is
                                                            // read, and an instance supplied by the caller is
                                                            // never replaced.
                                                            instance = new global::FOX3api.ConfigItems();
                                                            // Registers the newly built object with the reader
                                                            // straight after construction and before any field
                                                            // is stored in it; every creation site in this
                                                            // method repeats this pair of calls.
                                                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                                                        }
                                                        // Discards the payload of the unknown field whatever
                                                        // its wire type, so the next ReadFieldHeader starts
                                                        // at the following field instead of in the middle of
                                                        // this one.
                                                        source.SkipField();
                                                    }
                                                    else
                                                    {
                                                        // Field 11, configRecoveryItem. The lazy creation is
                                                        // repeated in every branch because any field can be
                                                        // the first one in the message.
                                                        if (instance == null)
                                                        {
                                                            instance = new global::FOX3api.ConfigItems();
                                                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                                                        }
                                                        // Starts from the existing list, so entries read now
                                                        // go after entries from earlier runs of field 11 or
                                                        // from an instance passed in by the caller.
                                                        List<global::FOX3api.ConfigRecoveryItem> list = instance.configRecoveryItem;
                                                        // list2 is the list actually filled: the existing
                                                        // one, or a fresh one when the member is still null.
                                                        List<global::FOX3api.ConfigRecoveryItem> list2 = ((list != null) ? list : new List<global::FOX3api.ConfigRecoveryItem>());
                                                        // Keeps field 11 so the loop below can tell whether
                                                        // the next header repeats it.
                                                        int fieldNumber = source.FieldNumber;
                                                        // A do-while is used because the outer loop has
                                                        // already consumed the first header of this run, so
                                                        // at least one element must be read before checking
                                                        // for more.
                                                        do
                                                        {
                                                            List<global::FOX3api.ConfigRecoveryItem> list3 = list2;
                                                            // Opens the length-delimited sub-message. The
                                                            // element read below has to stay between this call
                                                            // and EndSubItem, which closes the scope with the
                                                            // same token.
                                                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                                            // Reads the element through the ConfigBaseObject
                                                            // overload with no existing object, then casts it to
                                                            // ConfigRecoveryItem; if that overload returns
                                                            // another type, the cast throws
                                                            // InvalidCastException.
                                                            global::FOX3api.ConfigRecoveryItem configRecoveryItem = (global::FOX3api.ConfigRecoveryItem)MasterDatabaseSerializer.Read((global::FOX3api.ConfigBaseObject)null, source);
                                                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                                            // Elements keep stream order, and nothing removes
                                                            // duplicates, so two identical entries in the data
                                                            // give two list items.
                                                            list3.Add(configRecoveryItem);
                                                        }
                                                        while (source.TryReadFieldHeader(fieldNumber));
                                                        // Decides whether the member needs assigning. If
                                                        // list2 is the original list it was filled in place,
                                                        // and list becomes null; if list2 is new, list takes
                                                        // it. Example: member null and three field-11
                                                        // entries in a row gives a new list of three, which
                                                        // is then stored. A member already holding two
                                                        // entries, plus three read, leaves the same list
                                                        // object with five entries and no assignment.
                                                        list = ((list == list2) ? null : list2);
                                                        // Only a newly created list reaches this assignment;
                                                        // an existing one was already extended where it
                                                        // lives.
                                                        if (list != null)
                                                        {
                                                            instance.configRecoveryItem = list;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Field 10, configPresentBoxExpiration, using the
                                                    // same append-or-create steps as field 11.
                                                    if (instance == null)
                                                    {
                                                        instance = new global::FOX3api.ConfigItems();
                                                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                                                    }
                                                    // Reuses the list stored by an earlier run. Example:
                                                    // headers 10, 3, 10 in that order give one
                                                    // configPresentBoxExpiration list holding both
                                                    // field-10 items in stream order, because the second
                                                    // run finds the list assigned by the first.
                                                    List<global::FOX3api.ConfigPresentBoxExpiration> list4 = instance.configPresentBoxExpiration;
                                                    List<global::FOX3api.ConfigPresentBoxExpiration> list5 = ((list4 != null) ? list4 : new List<global::FOX3api.ConfigPresentBoxExpiration>());
                                                    // Kept so only further field-10 headers are consumed
                                                    // by the inner loop.
                                                    int fieldNumber2 = source.FieldNumber;
                                                    do
                                                    {
                                                        List<global::FOX3api.ConfigPresentBoxExpiration> list6 = list5;
                                                        global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                                        // Read through the base-class overload and cast to
                                                        // ConfigPresentBoxExpiration.
                                                        global::FOX3api.ConfigPresentBoxExpiration configPresentBoxExpiration = (global::FOX3api.ConfigPresentBoxExpiration)MasterDatabaseSerializer.Read((global::FOX3api.ConfigBaseObject)null, source);
                                                        global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                                                        list6.Add(configPresentBoxExpiration);
                                                    }
                                                    while (source.TryReadFieldHeader(fieldNumber2));
                                                    // Null here means the list was filled in place;
                                                    // otherwise it holds the new list that must be
                                                    // stored.
                                                    list4 = ((list4 == list5) ? null : list5);
                                                    if (list4 != null)
                                                    {
                                                        instance.configPresentBoxExpiration = list4;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Field 9, configPointItem.
                                                if (instance == null)
                                                {
                                                    instance = new global::FOX3api.ConfigItems();
                                                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                                                }
                                                // The existing configPointItem list, or null on the
                                                // first run of field 9 for a fresh instance.
                                                List<global::FOX3api.ConfigPointItem> list7 = instance.configPointItem;
                                                List<global::FOX3api.ConfigPointItem> list8 = ((list7 != null) ? list7 : new List<global::FOX3api.ConfigPointItem>());
                                                int fieldNumber3 = source.FieldNumber;
                                                do
                                                {
                                                    List<global::FOX3api.ConfigPointItem> list9 = list8;
                                                    global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                                    // Cast from the ConfigBaseObject overload's result
                                                    // to ConfigPointItem.
                                                    global::FOX3api.ConfigPointItem configPointItem = (global::FOX3api.ConfigPointItem)MasterDatabaseSerializer.Read((global::FOX3api.ConfigBaseObject)null, source);
                                                    global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                                                    list9.Add(configPointItem);
                                                }
                                                while (source.TryReadFieldHeader(fieldNumber3));
                                                list7 = ((list7 == list8) ? null : list8);
                                                if (list7 != null)
                                                {
                                                    instance.configPointItem = list7;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Field 8, configPlayerItem.
                                            if (instance == null)
                                            {
                                                instance = new global::FOX3api.ConfigItems();
                                                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                                            }
                                            // Reused when present, so several runs of field 8
                                            // build a single list.
                                            List<global::FOX3api.ConfigPlayerItem> list10 = instance.configPlayerItem;
                                            List<global::FOX3api.ConfigPlayerItem> list11 = ((list10 != null) ? list10 : new List<global::FOX3api.ConfigPlayerItem>());
                                            int fieldNumber4 = source.FieldNumber;
                                            do
                                            {
                                                List<global::FOX3api.ConfigPlayerItem> list12 = list11;
                                                global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                                // Cast from the ConfigBaseObject overload's result
                                                // to ConfigPlayerItem.
                                                global::FOX3api.ConfigPlayerItem configPlayerItem = (global::FOX3api.ConfigPlayerItem)MasterDatabaseSerializer.Read((global::FOX3api.ConfigBaseObject)null, source);
                                                global::ProtoBuf.ProtoReader.EndSubItem(token4, source);
                                                list12.Add(configPlayerItem);
                                            }
                                            while (source.TryReadFieldHeader(fieldNumber4));
                                            // A fresh list is stored below; an existing one is
                                            // left as it is.
                                            list10 = ((list10 == list11) ? null : list11);
                                            if (list10 != null)
                                            {
                                                instance.configPlayerItem = list10;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Field 7, configLeagueEmblemItem.
                                        if (instance == null)
                                        {
                                            instance = new global::FOX3api.ConfigItems();
                                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                                        }
                                        // The existing configLeagueEmblemItem list, or null if
                                        // nothing has filled it yet.
                                        List<global::FOX3api.ConfigLeagueEmblemItem> list13 = instance.configLeagueEmblemItem;
                                        List<global::FOX3api.ConfigLeagueEmblemItem> list14 = ((list13 != null) ? list13 : new List<global::FOX3api.ConfigLeagueEmblemItem>());
                                        int fieldNumber5 = source.FieldNumber;
                                        do
                                        {
                                            List<global::FOX3api.ConfigLeagueEmblemItem> list15 = list14;
                                            // StartSubItem and EndSubItem bracket every element,
                                            // so each ConfigLeagueEmblemItem is read from its own
                                            // length-prefixed block.
                                            global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                            // Cast from the ConfigBaseObject overload's result to
                                            // ConfigLeagueEmblemItem.
                                            global::FOX3api.ConfigLeagueEmblemItem configLeagueEmblemItem = (global::FOX3api.ConfigLeagueEmblemItem)MasterDatabaseSerializer.Read((global::FOX3api.ConfigBaseObject)null, source);
                                            global::ProtoBuf.ProtoReader.EndSubItem(token5, source);
                                            list15.Add(configLeagueEmblemItem);
                                        }
                                        while (source.TryReadFieldHeader(fieldNumber5));
                                        list13 = ((list13 == list14) ? null : list14);
                                        if (list13 != null)
                                        {
                                            instance.configLeagueEmblemItem = list13;
                                        }
                                    }
                                }
                                else
                                {
                                    // Field 6, configIncreaseAttributeItem.
                                    if (instance == null)
                                    {
                                        instance = new global::FOX3api.ConfigItems();
                                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                                    }
                                    // Reused when present, so items are appended rather than
                                    // replaced.
                                    List<global::FOX3api.ConfigIncreaseAttributeItem> list16 = instance.configIncreaseAttributeItem;
                                    List<global::FOX3api.ConfigIncreaseAttributeItem> list17 = ((list16 != null) ? list16 : new List<global::FOX3api.ConfigIncreaseAttributeItem>());
                                    int fieldNumber6 = source.FieldNumber;
                                    do
                                    {
                                        List<global::FOX3api.ConfigIncreaseAttributeItem> list18 = list17;
                                        global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                        // Cast from the ConfigBaseObject overload's result to
                                        // ConfigIncreaseAttributeItem.
                                        global::FOX3api.ConfigIncreaseAttributeItem configIncreaseAttributeItem = (global::FOX3api.ConfigIncreaseAttributeItem)MasterDatabaseSerializer.Read((global::FOX3api.ConfigBaseObject)null, source);
                                        global::ProtoBuf.ProtoReader.EndSubItem(token6, source);
                                        list18.Add(configIncreaseAttributeItem);
                                    }
                                    while (source.TryReadFieldHeader(fieldNumber6));
                                    // Store only when a new list was built in this run.
                                    list16 = ((list16 == list17) ? null : list17);
                                    if (list16 != null)
                                    {
                                        instance.configIncreaseAttributeItem = list16;
                                    }
                                }
                            }
                            else
                            {
                                // Field 5, configGachaTicketItem.
                                if (instance == null)
                                {
                                    instance = new global::FOX3api.ConfigItems();
                                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                                }
                                // The existing configGachaTicketItem list, or null on first use.
                                List<global::FOX3api.ConfigGachaTicketItem> list19 = instance.configGachaTicketItem;
                                List<global::FOX3api.ConfigGachaTicketItem> list20 = ((list19 != null) ? list19 : new List<global::FOX3api.ConfigGachaTicketItem>());
                                int fieldNumber7 = source.FieldNumber;
                                do
                                {
                                    List<global::FOX3api.ConfigGachaTicketItem> list21 = list20;
                                    global::ProtoBuf.SubItemToken token7 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                    // Cast from the ConfigBaseObject overload's result to
                                    // ConfigGachaTicketItem.
                                    global::FOX3api.ConfigGachaTicketItem configGachaTicketItem = (global::FOX3api.ConfigGachaTicketItem)MasterDatabaseSerializer.Read((global::FOX3api.ConfigBaseObject)null, source);
                                    global::ProtoBuf.ProtoReader.EndSubItem(token7, source);
                                    list21.Add(configGachaTicketItem);
                                }
                                while (source.TryReadFieldHeader(fieldNumber7));
                                // Store only when a new list was built in this run.
                                list19 = ((list19 == list20) ? null : list20);
                                if (list19 != null)
                                {
                                    instance.configGachaTicketItem = list19;
                                }
                            }
                        }
                        else
                        {
                            // Field 4, configGachaTicketExpiration.
                            if (instance == null)
                            {
                                instance = new global::FOX3api.ConfigItems();
                                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // The existing configGachaTicketExpiration list, or null on first use.
                            List<global::FOX3api.ConfigGachaTicketExpiration> list22 = instance.configGachaTicketExpiration;
                            List<global::FOX3api.ConfigGachaTicketExpiration> list23 = ((list22 != null) ? list22 : new List<global::FOX3api.ConfigGachaTicketExpiration>());
                            int fieldNumber8 = source.FieldNumber;
                            do
                            {
                                List<global::FOX3api.ConfigGachaTicketExpiration> list24 = list23;
                                global::ProtoBuf.SubItemToken token8 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Unlike every other branch, this element is read by the overload
                                // typed to ConfigGachaTicketExpiration itself, so no cast is
                                // applied to the result.
                                global::FOX3api.ConfigGachaTicketExpiration configGachaTicketExpiration = MasterDatabaseSerializer.Read((global::FOX3api.ConfigGachaTicketExpiration)null, source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token8, source);
                                list24.Add(configGachaTicketExpiration);
                            }
                            while (source.TryReadFieldHeader(fieldNumber8));
                            // Store only when a new list was built in this run.
                            list22 = ((list22 == list23) ? null : list23);
                            if (list22 != null)
                            {
                                instance.configGachaTicketExpiration = list22;
                            }
                        }
                    }
                    else
                    {
                        // Field 3, configExpireRecoveryItem.
                        if (instance == null)
                        {
                            instance = new global::FOX3api.ConfigItems();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // The existing configExpireRecoveryItem list, or null on first use.
                        List<global::FOX3api.ConfigExpireRecoveryItem> list25 = instance.configExpireRecoveryItem;
                        List<global::FOX3api.ConfigExpireRecoveryItem> list26 = ((list25 != null) ? list25 : new List<global::FOX3api.ConfigExpireRecoveryItem>());
                        int fieldNumber9 = source.FieldNumber;
                        do
                        {
                            List<global::FOX3api.ConfigExpireRecoveryItem> list27 = list26;
                            global::ProtoBuf.SubItemToken token9 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Cast from the ConfigBaseObject overload's result to
                            // ConfigExpireRecoveryItem.
                            global::FOX3api.ConfigExpireRecoveryItem configExpireRecoveryItem = (global::FOX3api.ConfigExpireRecoveryItem)MasterDatabaseSerializer.Read((global::FOX3api.ConfigBaseObject)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token9, source);
                            list27.Add(configExpireRecoveryItem);
                        }
                        while (source.TryReadFieldHeader(fieldNumber9));
                        // Store only when a new list was built in this run.
                        list25 = ((list25 == list26) ? null : list26);
                        if (list25 != null)
                        {
                            instance.configExpireRecoveryItem = list25;
                        }
                    }
                }
                else
                {
                    // Field 2, configCurrencyItem.
                    if (instance == null)
                    {
                        instance = new global::FOX3api.ConfigItems();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // The existing configCurrencyItem list, or null on first use.
                    List<global::FOX3api.ConfigCurrencyItem> list28 = instance.configCurrencyItem;
                    List<global::FOX3api.ConfigCurrencyItem> list29 = ((list28 != null) ? list28 : new List<global::FOX3api.ConfigCurrencyItem>());
                    int fieldNumber10 = source.FieldNumber;
                    do
                    {
                        List<global::FOX3api.ConfigCurrencyItem> list30 = list29;
                        global::ProtoBuf.SubItemToken token10 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Cast from the ConfigBaseObject overload's result to ConfigCurrencyItem.
                        global::FOX3api.ConfigCurrencyItem configCurrencyItem = (global::FOX3api.ConfigCurrencyItem)MasterDatabaseSerializer.Read((global::FOX3api.ConfigBaseObject)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token10, source);
                        list30.Add(configCurrencyItem);
                    }
                    while (source.TryReadFieldHeader(fieldNumber10));
                    // Store only when a new list was built in this run.
                    list28 = ((list28 == list29) ? null : list29);
                    if (list28 != null)
                    {
                        instance.configCurrencyItem = list28;
                    }
                }
            }
            else
            {
                // Field 1, configClubEmblemItem, reached as soon as the first test finds num equal
                // to 1.
                if (instance == null)
                {
                    instance = new global::FOX3api.ConfigItems();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                // The existing configClubEmblemItem list, or null on first use.
                List<global::FOX3api.ConfigClubEmblemItem> list31 = instance.configClubEmblemItem;
                List<global::FOX3api.ConfigClubEmblemItem> list32 = ((list31 != null) ? list31 : new List<global::FOX3api.ConfigClubEmblemItem>());
                int fieldNumber11 = source.FieldNumber;
                do
                {
                    List<global::FOX3api.ConfigClubEmblemItem> list33 = list32;
                    global::ProtoBuf.SubItemToken token11 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // Cast from the ConfigBaseObject overload's result to ConfigClubEmblemItem.
                    global::FOX3api.ConfigClubEmblemItem configClubEmblemItem = (global::FOX3api.ConfigClubEmblemItem)MasterDatabaseSerializer.Read((global::FOX3api.ConfigBaseObject)null, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token11, source);
                    list33.Add(configClubEmblemItem);
                }
                while (source.TryReadFieldHeader(fieldNumber11));
                // Store only when a new list was built in this run.
                list31 = ((list31 == list32) ? null : list32);
                if (list31 != null)
                {
                    instance.configClubEmblemItem = list31;
                }
            }
        }
        // Covers an empty message. When no header was read and no instance was passed in, an empty
        // ConfigItems is still created and registered, so callers never get null.
        if (instance == null)
        {
            instance = new global::FOX3api.ConfigItems();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        // Returns the caller's object with its lists extended, or the object created during the
        // read.
        return instance;
    }

    /// <summary>
    /// Writes the members of a ConfigKadaiSystem as fields 1 to 18 in ascending order. Lists are
    /// written as one field header plus one length-delimited sub-message per element. Fields 2, 15
    /// and 18 hold single objects and are written once. instance must be non-null, since GetType is
    /// called on it first. Null members add no bytes, and an empty list adds none either, so after
    /// a round trip an empty list and a null one look the same.
    /// </summary>
    private static void Write(global::FOX3api.ConfigKadaiSystem instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Exact-type check: a subclass of ConfigKadaiSystem is rejected rather than written as its
        // base, because only the fields listed in this method would reach the output.
        if (instance.GetType() != typeof(global::FOX3api.ConfigKadaiSystem))
        {
            // Throws for the runtime type before any field of this object has been written to
            // dest.
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigKadaiSystem), instance.GetType());
        }
        // Field 1, configChallengeCoeff: one header and sub-message per element, in list order.
        List<global::FOX3api.ConfigChallengeCoeff> configChallengeCoeff = instance.configChallengeCoeff;
        if (configChallengeCoeff != null)
        {
            // Uses the List<T> struct enumerator directly; changing the list while it is being
            // written makes MoveNext throw InvalidOperationException.
            List<global::FOX3api.ConfigChallengeCoeff>.Enumerator enumerator = configChallengeCoeff.GetEnumerator();
            while (enumerator.MoveNext())
            {
                global::FOX3api.ConfigChallengeCoeff configChallengeCoeff2 = enumerator.Current;
                // WireType.String marks a length-delimited payload, the wire type used for every
                // embedded message in this method.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // The element is handed to StartSubItem. EndSubItem with the returned token closes
                // the nested block once its bytes are written.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(configChallengeCoeff2, dest);
                // Field 1 elements go through the ConfigBaseObject2 overload, unlike the
                // ConfigBaseObject overload used for most lists below.
                MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject2)configChallengeCoeff2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        // Field 2 is a single object, not a list, and is written once only if it is non-null.
        global::FOX3api.ConfigChallengePower configChallengePower = instance.configChallengePower;
        if (configChallengePower != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(configChallengePower, dest);
            // Calls the overload for ConfigChallengePower directly, without an upcast.
            MasterDatabaseSerializer.Write(configChallengePower, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
        }
        // Field 3, configChallengeSpecialEffect, written element by element.
        List<global::FOX3api.ConfigChallengeSpecialEffect> configChallengeSpecialEffect = instance.configChallengeSpecialEffect;
        if (configChallengeSpecialEffect != null)
        {
            List<global::FOX3api.ConfigChallengeSpecialEffect>.Enumerator enumerator2 = configChallengeSpecialEffect.GetEnumerator();
            while (enumerator2.MoveNext())
            {
                global::FOX3api.ConfigChallengeSpecialEffect configChallengeSpecialEffect2 = enumerator2.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(configChallengeSpecialEffect2, dest);
                // Upcast to ConfigBaseObject so the base-class writer handles the element.
                MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)configChallengeSpecialEffect2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
            }
        }
        // Field 4, configChallengeSpecialTurns.
        List<global::FOX3api.ConfigChallengeSpecialTurns> configChallengeSpecialTurns = instance.configChallengeSpecialTurns;
        if (configChallengeSpecialTurns != null)
        {
            List<global::FOX3api.ConfigChallengeSpecialTurns>.Enumerator enumerator3 = configChallengeSpecialTurns.GetEnumerator();
            while (enumerator3.MoveNext())
            {
                global::FOX3api.ConfigChallengeSpecialTurns configChallengeSpecialTurns2 = enumerator3.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoWriter.StartSubItem(configChallengeSpecialTurns2, dest);
                // Upcast to ConfigBaseObject for the base-class writer.
                MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)configChallengeSpecialTurns2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token4, dest);
            }
        }
        // Field 5, configChallengeStory.
        List<global::FOX3api.ConfigChallengeStory> configChallengeStory = instance.configChallengeStory;
        if (configChallengeStory != null)
        {
            List<global::FOX3api.ConfigChallengeStory>.Enumerator enumerator4 = configChallengeStory.GetEnumerator();
            while (enumerator4.MoveNext())
            {
                global::FOX3api.ConfigChallengeStory configChallengeStory2 = enumerator4.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoWriter.StartSubItem(configChallengeStory2, dest);
                // Upcast to ConfigBaseObject for the base-class writer.
                MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)configChallengeStory2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token5, dest);
            }
        }
        // Field 6, configChallengeSuccessCoeff.
        List<global::FOX3api.ConfigChallengeSuccessCoeff> configChallengeSuccessCoeff = instance.configChallengeSuccessCoeff;
        if (configChallengeSuccessCoeff != null)
        {
            List<global::FOX3api.ConfigChallengeSuccessCoeff>.Enumerator enumerator5 = configChallengeSuccessCoeff.GetEnumerator();
            while (enumerator5.MoveNext())
            {
                global::FOX3api.ConfigChallengeSuccessCoeff configChallengeSuccessCoeff2 = enumerator5.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoWriter.StartSubItem(configChallengeSuccessCoeff2, dest);
                // Upcast to ConfigBaseObject for the base-class writer.
                MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)configChallengeSuccessCoeff2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token6, dest);
            }
        }
        // Field 7, configGroupKadaiLimit.
        List<global::FOX3api.ConfigGroupKadaiLimit> configGroupKadaiLimit = instance.configGroupKadaiLimit;
        if (configGroupKadaiLimit != null)
        {
            List<global::FOX3api.ConfigGroupKadaiLimit>.Enumerator enumerator6 = configGroupKadaiLimit.GetEnumerator();
            while (enumerator6.MoveNext())
            {
                global::FOX3api.ConfigGroupKadaiLimit configGroupKadaiLimit2 = enumerator6.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token7 = global::ProtoBuf.ProtoWriter.StartSubItem(configGroupKadaiLimit2, dest);
                // This is the only list whose elements are written by a type-specific overload
                // without a cast, as fields 2 and 15 are.
                MasterDatabaseSerializer.Write(configGroupKadaiLimit2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token7, dest);
            }
        }
        // Field 8, configKadaiCondition.
        List<global::FOX3api.ConfigKadaiCondition> configKadaiCondition = instance.configKadaiCondition;
        if (configKadaiCondition != null)
        {
            List<global::FOX3api.ConfigKadaiCondition>.Enumerator enumerator7 = configKadaiCondition.GetEnumerator();
            while (enumerator7.MoveNext())
            {
                global::FOX3api.ConfigKadaiCondition configKadaiCondition2 = enumerator7.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token8 = global::ProtoBuf.ProtoWriter.StartSubItem(configKadaiCondition2, dest);
                // Upcast to ConfigBaseObject for the base-class writer.
                MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)configKadaiCondition2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token8, dest);
            }
        }
        // Field 9, configKadaiFilter.
        List<global::FOX3api.ConfigKadaiFilter> configKadaiFilter = instance.configKadaiFilter;
        if (configKadaiFilter != null)
        {
            List<global::FOX3api.ConfigKadaiFilter>.Enumerator enumerator8 = configKadaiFilter.GetEnumerator();
            while (enumerator8.MoveNext())
            {
                global::FOX3api.ConfigKadaiFilter configKadaiFilter2 = enumerator8.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token9 = global::ProtoBuf.ProtoWriter.StartSubItem(configKadaiFilter2, dest);
                // Upcast to ConfigBaseObject for the base-class writer.
                MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)configKadaiFilter2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token9, dest);
            }
        }
        // Field 10, configKadaiItem.
        List<global::FOX3api.ConfigKadaiItem> configKadaiItem = instance.configKadaiItem;
        if (configKadaiItem != null)
        {
            List<global::FOX3api.ConfigKadaiItem>.Enumerator enumerator9 = configKadaiItem.GetEnumerator();
            while (enumerator9.MoveNext())
            {
                global::FOX3api.ConfigKadaiItem configKadaiItem2 = enumerator9.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token10 = global::ProtoBuf.ProtoWriter.StartSubItem(configKadaiItem2, dest);
                // Upcast to ConfigBaseObject for the base-class writer.
                MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)configKadaiItem2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token10, dest);
            }
        }
        // Field 11, configKadaiItemRarity.
        List<global::FOX3api.ConfigKadaiItemRarity> configKadaiItemRarity = instance.configKadaiItemRarity;
        if (configKadaiItemRarity != null)
        {
            List<global::FOX3api.ConfigKadaiItemRarity>.Enumerator enumerator10 = configKadaiItemRarity.GetEnumerator();
            while (enumerator10.MoveNext())
            {
                global::FOX3api.ConfigKadaiItemRarity configKadaiItemRarity2 = enumerator10.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token11 = global::ProtoBuf.ProtoWriter.StartSubItem(configKadaiItemRarity2, dest);
                // Upcast to ConfigBaseObject for the base-class writer.
                MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)configKadaiItemRarity2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token11, dest);
            }
        }
        // Field 12, configKadaiManager.
        List<global::FOX3api.ConfigKadaiManager> configKadaiManager = instance.configKadaiManager;
        if (configKadaiManager != null)
        {
            List<global::FOX3api.ConfigKadaiManager>.Enumerator enumerator11 = configKadaiManager.GetEnumerator();
            while (enumerator11.MoveNext())
            {
                global::FOX3api.ConfigKadaiManager configKadaiManager2 = enumerator11.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token12 = global::ProtoBuf.ProtoWriter.StartSubItem(configKadaiManager2, dest);
                // Upcast to ConfigBaseObject for the base-class writer.
                MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)configKadaiManager2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token12, dest);
            }
        }
        // Field 13, configKadaiManagerMessage.
        List<global::FOX3api.ConfigKadaiManagerMessage> configKadaiManagerMessage = instance.configKadaiManagerMessage;
        if (configKadaiManagerMessage != null)
        {
            List<global::FOX3api.ConfigKadaiManagerMessage>.Enumerator enumerator12 = configKadaiManagerMessage.GetEnumerator();
            while (enumerator12.MoveNext())
            {
                global::FOX3api.ConfigKadaiManagerMessage configKadaiManagerMessage2 = enumerator12.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token13 = global::ProtoBuf.ProtoWriter.StartSubItem(configKadaiManagerMessage2, dest);
                // Upcast to ConfigBaseObject for the base-class writer.
                MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)configKadaiManagerMessage2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token13, dest);
            }
        }
        // Field 14, configKadaiManagerRarity.
        List<global::FOX3api.ConfigKadaiManagerRarity> configKadaiManagerRarity = instance.configKadaiManagerRarity;
        if (configKadaiManagerRarity != null)
        {
            List<global::FOX3api.ConfigKadaiManagerRarity>.Enumerator enumerator13 = configKadaiManagerRarity.GetEnumerator();
            while (enumerator13.MoveNext())
            {
                global::FOX3api.ConfigKadaiManagerRarity configKadaiManagerRarity2 = enumerator13.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token14 = global::ProtoBuf.ProtoWriter.StartSubItem(configKadaiManagerRarity2, dest);
                // Upcast to ConfigBaseObject for the base-class writer.
                MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)configKadaiManagerRarity2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token14, dest);
            }
        }
        // Field 15 is a single ConfigKadaiXP, written once when non-null.
        global::FOX3api.ConfigKadaiXP configKadaiXP = instance.configKadaiXP;
        if (configKadaiXP != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token15 = global::ProtoBuf.ProtoWriter.StartSubItem(configKadaiXP, dest);
            // Calls the ConfigKadaiXP overload directly, with no upcast.
            MasterDatabaseSerializer.Write(configKadaiXP, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token15, dest);
        }
        // Field 16, configPlayerParameterRarity.
        List<global::FOX3api.ConfigPlayerParameterRarity> configPlayerParameterRarity = instance.configPlayerParameterRarity;
        if (configPlayerParameterRarity != null)
        {
            List<global::FOX3api.ConfigPlayerParameterRarity>.Enumerator enumerator14 = configPlayerParameterRarity.GetEnumerator();
            while (enumerator14.MoveNext())
            {
                global::FOX3api.ConfigPlayerParameterRarity configPlayerParameterRarity2 = enumerator14.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token16 = global::ProtoBuf.ProtoWriter.StartSubItem(configPlayerParameterRarity2, dest);
                // Upcast to ConfigBaseObject for the base-class writer.
                MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)configPlayerParameterRarity2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token16, dest);
            }
        }
        // Field 17, configTrainingSettings.
        List<global::FOX3api.ConfigTrainingSettings> configTrainingSettings = instance.configTrainingSettings;
        if (configTrainingSettings != null)
        {
            List<global::FOX3api.ConfigTrainingSettings>.Enumerator enumerator15 = configTrainingSettings.GetEnumerator();
            while (enumerator15.MoveNext())
            {
                global::FOX3api.ConfigTrainingSettings configTrainingSettings2 = enumerator15.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token17 = global::ProtoBuf.ProtoWriter.StartSubItem(configTrainingSettings2, dest);
                // Upcast to ConfigBaseObject for the base-class writer.
                MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)configTrainingSettings2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token17, dest);
            }
        }
        // Field 18, the last one, is a single ConfigTutorialTrainingSteps written once when
        // non-null.
        global::FOX3api.ConfigTutorialTrainingSteps configTutorialTrainingSteps = instance.configTutorialTrainingSteps;
        if (configTutorialTrainingSteps != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token18 = global::ProtoBuf.ProtoWriter.StartSubItem(configTutorialTrainingSteps, dest);
            // Unlike fields 2 and 15, this single object is upcast to ConfigBaseObject before
            // writing.
            MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)configTutorialTrainingSteps, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token18, dest);
        }
    }
}
