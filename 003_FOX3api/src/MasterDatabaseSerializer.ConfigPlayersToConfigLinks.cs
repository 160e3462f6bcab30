/*
 * Reads and writes five configuration container types (ConfigPlayers, ConfigStore, ConfigUser,
 * ConfigTransfer, ConfigLinks) in the protobuf wire format through protobuf-net's ProtoReader and
 * ProtoWriter. Each Write method first rejects subclasses of its type, then emits each member list
 * in ascending field order, one length-delimited sub-message per element. Each Read method loops
 * over field headers, creates its instance lazily, and appends repeated elements to the list
 * already on the instance or to a new list it attaches. Element bodies are handled by other Read
 * and Write overloads of this class, chosen through casts to ConfigBaseObject or ConfigBaseObject2
 * or by the element's own type. Unknown field numbers are skipped, and every Read returns a
 * non-null instance, even for empty input.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

public sealed partial class MasterDatabaseSerializer : global::ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Fills a ConfigPlayers from the reader, either into the passed instance or into a new one
	/// when instance is null, and returns it. Fields 1 to 5 are repeated sub-messages that each go
	/// to their own list, and any other field number is skipped.
	/// </summary>
	private static FOX3api.ConfigPlayers Read(FOX3api.ConfigPlayers instance, ProtoBuf.ProtoReader reader)
	{
		int field;
		// ReadFieldHeader returns 0 once the current message or sub-item has no more bytes, so the
		// loop ends at the end of this object's data and never reads into its parent's fields.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			// Field 1 holds ConfigPlayer elements; the same pattern is repeated below for the
			// other four lists with only the type and field number changed.
			case 1:
				// The instance is created only once a field actually arrives, so a caller-supplied
				// object is filled in place and is never replaced.
				if (instance == null)
				{
					instance = new FOX3api.ConfigPlayers();
					// The new object is registered with the reader as soon as it exists, before
					// any of its fields are read into it.
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				global::System.Collections.Generic.List<FOX3api.ConfigPlayer> configPlayer = instance.configPlayer;
				// Keeps the list reference as it was on the instance so that, after reading, the
				// code can tell whether it made a new list that still has to be attached.
				global::System.Collections.Generic.List<FOX3api.ConfigPlayer> list = configPlayer;
				if (configPlayer == null)
				{
					// A new list is only local at this point; it is attached to the instance after
					// the read loop.
					configPlayer = new global::System.Collections.Generic.List<FOX3api.ConfigPlayer>();
				}
				// The header for the first element has already been consumed by ReadFieldHeader,
				// so its field number is captured here to recognise further elements of the same
				// run.
				int fieldNumber = reader.FieldNumber;
				// A do/while is needed because the first element is known to be present; the
				// condition only checks for more elements.
				do
				{
					global::System.Collections.Generic.List<FOX3api.ConfigPlayer> items2 = configPlayer;
					// StartSubItem limits the reader to this element's length-delimited bytes, so
					// the nested Read stops at the element's end; EndSubItem must be called with
					// the same token afterwards.
					global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Passing null makes the ConfigBaseObject overload create a fresh object; the
					// cast to ConfigPlayer throws InvalidCastException if that overload returns an
					// object of another type.
					FOX3api.ConfigPlayer value2 = (FOX3api.ConfigPlayer)Read((FOX3api.ConfigBaseObject)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
					// Elements are appended in stream order with no check for duplicates, so two
					// equal entries in the data give two list items.
					items2.Add(value2);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// Becomes the new list when one was created above and null when the existing list
				// was used. For example, with data holding field 1, then field 2, then field 1
				// again, the first pass makes and attaches a list and the second pass appends to
				// it in place.
				list = ((list != configPlayer) ? configPlayer : null);
				if (list != null)
				{
					// Only a newly created list is stored here; an existing list has already
					// received the elements directly.
					instance.configPlayer = list;
				}
				break;
			// Field 2 fills configPlayerLeague by the same run-reading steps as field 1.
			case 2:
				if (instance == null)
				{
					instance = new FOX3api.ConfigPlayers();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				global::System.Collections.Generic.List<FOX3api.ConfigPlayerLeague> configPlayerLeague = instance.configPlayerLeague;
				global::System.Collections.Generic.List<FOX3api.ConfigPlayerLeague> list2 = configPlayerLeague;
				if (configPlayerLeague == null)
				{
					configPlayerLeague = new global::System.Collections.Generic.List<FOX3api.ConfigPlayerLeague>();
				}
				int fieldNumber2 = reader.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<FOX3api.ConfigPlayerLeague> items4 = configPlayerLeague;
					global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Elements again go through the shared ConfigBaseObject reader and are
					// narrowed by a cast.
					FOX3api.ConfigPlayerLeague value4 = (FOX3api.ConfigPlayerLeague)Read((FOX3api.ConfigBaseObject)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token4, reader);
					items4.Add(value4);
				}
				while (reader.TryReadFieldHeader(fieldNumber2));
				list2 = ((list2 != configPlayerLeague) ? configPlayerLeague : null);
				if (list2 != null)
				{
					instance.configPlayerLeague = list2;
				}
				break;
			// Field 3 fills configPlayerNationality.
			case 3:
				if (instance == null)
				{
					instance = new FOX3api.ConfigPlayers();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				global::System.Collections.Generic.List<FOX3api.ConfigPlayerNationality> configPlayerNationality = instance.configPlayerNationality;
				global::System.Collections.Generic.List<FOX3api.ConfigPlayerNationality> list3 = configPlayerNationality;
				if (configPlayerNationality == null)
				{
					configPlayerNationality = new global::System.Collections.Generic.List<FOX3api.ConfigPlayerNationality>();
				}
				int fieldNumber3 = reader.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<FOX3api.ConfigPlayerNationality> items6 = configPlayerNationality;
					global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					FOX3api.ConfigPlayerNationality value6 = (FOX3api.ConfigPlayerNationality)Read((FOX3api.ConfigBaseObject)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token6, reader);
					items6.Add(value6);
				}
				while (reader.TryReadFieldHeader(fieldNumber3));
				list3 = ((list3 != configPlayerNationality) ? configPlayerNationality : null);
				if (list3 != null)
				{
					instance.configPlayerNationality = list3;
				}
				break;
			// Field 4 fills configPlayerTeam.
			case 4:
				if (instance == null)
				{
					instance = new FOX3api.ConfigPlayers();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				global::System.Collections.Generic.List<FOX3api.ConfigPlayerTeam> configPlayerTeam = instance.configPlayerTeam;
				global::System.Collections.Generic.List<FOX3api.ConfigPlayerTeam> list4 = configPlayerTeam;
				if (configPlayerTeam == null)
				{
					configPlayerTeam = new global::System.Collections.Generic.List<FOX3api.ConfigPlayerTeam>();
				}
				int fieldNumber4 = reader.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<FOX3api.ConfigPlayerTeam> items8 = configPlayerTeam;
					global::ProtoBuf.SubItemToken token8 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					FOX3api.ConfigPlayerTeam value8 = (FOX3api.ConfigPlayerTeam)Read((FOX3api.ConfigBaseObject)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token8, reader);
					items8.Add(value8);
				}
				while (reader.TryReadFieldHeader(fieldNumber4));
				list4 = ((list4 != configPlayerTeam) ? configPlayerTeam : null);
				if (list4 != null)
				{
					instance.configPlayerTeam = list4;
				}
				break;
			// Field 5 fills configSelectionInfo; here list5 is the working list and list6 keeps
			// the original reference, the reverse of the naming in the cases above.
			case 5:
				if (instance == null)
				{
					instance = new FOX3api.ConfigPlayers();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				global::System.Collections.Generic.List<FOX3api.ConfigSelectionInfo> list5 = instance.configSelectionInfo;
				global::System.Collections.Generic.List<FOX3api.ConfigSelectionInfo> list6 = list5;
				if (list5 == null)
				{
					list5 = new global::System.Collections.Generic.List<FOX3api.ConfigSelectionInfo>();
				}
				int fieldNumber5 = reader.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<FOX3api.ConfigSelectionInfo> items10 = list5;
					global::ProtoBuf.SubItemToken token10 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					FOX3api.ConfigSelectionInfo value10 = (FOX3api.ConfigSelectionInfo)Read((FOX3api.ConfigBaseObject)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token10, reader);
					items10.Add(value10);
				}
				while (reader.TryReadFieldHeader(fieldNumber5));
				// list6 ends up as the new list only when list5 was created inside this case.
				list6 = ((list6 != list5) ? list5 : null);
				if (list6 != null)
				{
					instance.configSelectionInfo = list6;
				}
				break;
			// Unknown field numbers are still allowed to create the instance, so data with only
			// unrecognised fields still gives an object rather than null.
			default:
				if (instance == null)
				{
					instance = new FOX3api.ConfigPlayers();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				// SkipField consumes the value of whatever wire type the header announced, which
				// keeps the reader aligned for the next header.
				reader.SkipField();
				break;
			}
		}
		// Covers input with no fields at all: the method then returns a new empty ConfigPlayers
		// rather than null.
		if (instance == null)
		{
			instance = new FOX3api.ConfigPlayers();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Writes a ConfigStore as field 1 for Apple items and field 2 for Google items, in that order.
	/// </summary>
	private static void Write(FOX3api.ConfigStore instance, ProtoBuf.ProtoWriter writer)
	{
		// Only the exact ConfigStore type is accepted; a subclass instance makes
		// ThrowUnexpectedSubtype throw, because this writer knows only ConfigStore's own fields.
		if (instance.GetType() != typeof(FOX3api.ConfigStore))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigStore), instance.GetType());
		}
		global::System.Collections.Generic.List<FOX3api.ConfigAppleItem> configAppleItem = instance.configAppleItem;
		// A null list writes nothing, and an empty list also writes nothing, so both read back the
		// same way.
		if (configAppleItem != null)
		{
			// The struct enumerator is driven by hand and disposed in finally, with the same
			// effect as a foreach loop.
			global::System.Collections.Generic.List<FOX3api.ConfigAppleItem>.Enumerator enumerator = configAppleItem.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					FOX3api.ConfigAppleItem current = enumerator.Current;
					// WireType.String marks the element as length-delimited, which lets the
					// reader's StartSubItem find where each element ends.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					// The start and end calls wrap the element body so the writer can put its
					// length in front of it; each start needs the matching end with its token.
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
					// The cast selects the ConfigBaseObject2 overload of Write, which writes the
					// element's body.
					Write((FOX3api.ConfigBaseObject2)current, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		global::System.Collections.Generic.List<FOX3api.ConfigGoogleItem> configGoogleItem = instance.configGoogleItem;
		// Returning early is correct only because the Google list is the last field; a new field
		// added after it would be skipped whenever this list is null.
		if (configGoogleItem == null)
		{
			return;
		}
		global::System.Collections.Generic.List<FOX3api.ConfigGoogleItem>.Enumerator enumerator2 = configGoogleItem.GetEnumerator();
		try
		{
			while (enumerator2.MoveNext())
			{
				FOX3api.ConfigGoogleItem current2 = enumerator2.Current;
				// Each Google item gets its own header with field number 2, so a list of three
				// items emits three separate field-2 entries.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(current2, writer);
				Write((FOX3api.ConfigBaseObject2)current2, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
			}
		}
		finally
		{
			enumerator2.Dispose();
		}
	}

	/// <summary>
	/// Mirror of the ConfigStore writer: field 1 fills configAppleItem, field 2 fills
	/// configGoogleItem, other fields are skipped, and the result is never null.
	/// </summary>
	private static FOX3api.ConfigStore Read(FOX3api.ConfigStore instance, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				if (instance == null)
				{
					instance = new FOX3api.ConfigStore();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				global::System.Collections.Generic.List<FOX3api.ConfigAppleItem> configAppleItem = instance.configAppleItem;
				global::System.Collections.Generic.List<FOX3api.ConfigAppleItem> list = configAppleItem;
				if (configAppleItem == null)
				{
					configAppleItem = new global::System.Collections.Generic.List<FOX3api.ConfigAppleItem>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<FOX3api.ConfigAppleItem> items2 = configAppleItem;
					global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Items of this container are read through the ConfigBaseObject2 overload and
					// narrowed by a cast that throws if the returned type differs.
					FOX3api.ConfigAppleItem value2 = (FOX3api.ConfigAppleItem)Read((FOX3api.ConfigBaseObject2)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
					items2.Add(value2);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// Non-null only when the list was made in this case, in which case it is attached
				// to the instance below.
				list = ((list != configAppleItem) ? configAppleItem : null);
				if (list != null)
				{
					instance.configAppleItem = list;
				}
				break;
			case 2:
				if (instance == null)
				{
					instance = new FOX3api.ConfigStore();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				global::System.Collections.Generic.List<FOX3api.ConfigGoogleItem> configGoogleItem = instance.configGoogleItem;
				global::System.Collections.Generic.List<FOX3api.ConfigGoogleItem> list2 = configGoogleItem;
				if (configGoogleItem == null)
				{
					configGoogleItem = new global::System.Collections.Generic.List<FOX3api.ConfigGoogleItem>();
				}
				int fieldNumber2 = reader.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<FOX3api.ConfigGoogleItem> items4 = configGoogleItem;
					global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// The same shared ConfigBaseObject2 reader handles Google items; the cast
					// fixes the element type.
					FOX3api.ConfigGoogleItem value4 = (FOX3api.ConfigGoogleItem)Read((FOX3api.ConfigBaseObject2)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token4, reader);
					items4.Add(value4);
				}
				while (reader.TryReadFieldHeader(fieldNumber2));
				list2 = ((list2 != configGoogleItem) ? configGoogleItem : null);
				if (list2 != null)
				{
					instance.configGoogleItem = list2;
				}
				break;
			// Unrecognised fields are discarded, so they are not kept on the object and are not
			// written back by the matching Write.
			default:
				if (instance == null)
				{
					instance = new FOX3api.ConfigStore();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				reader.SkipField();
				break;
			}
		}
		// An empty stream still yields a fresh ConfigStore.
		if (instance == null)
		{
			instance = new FOX3api.ConfigStore();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Writes a ConfigUser with four repeated fields (1, 2, 3, 5) and two single sub-messages (4
	/// and 6), in ascending field order.
	/// </summary>
	private static void Write(FOX3api.ConfigUser instance, ProtoBuf.ProtoWriter writer)
	{
		// A subclass of ConfigUser is rejected here before anything is written.
		if (instance.GetType() != typeof(FOX3api.ConfigUser))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigUser), instance.GetType());
		}
		// Each list is skipped when null, and each element becomes one field-1 entry.
		global::System.Collections.Generic.List<FOX3api.ConfigExtraJunkPlayers> configExtraJunkPlayers = instance.configExtraJunkPlayers;
		if (configExtraJunkPlayers != null)
		{
			global::System.Collections.Generic.List<FOX3api.ConfigExtraJunkPlayers>.Enumerator enumerator = configExtraJunkPlayers.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					FOX3api.ConfigExtraJunkPlayers current = enumerator.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
					// ConfigUser's members are written through the ConfigBaseObject overload
					// rather than through ConfigBaseObject2.
					Write((FOX3api.ConfigBaseObject)current, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		global::System.Collections.Generic.List<FOX3api.ConfigInitialItem> configInitialItem = instance.configInitialItem;
		if (configInitialItem != null)
		{
			global::System.Collections.Generic.List<FOX3api.ConfigInitialItem>.Enumerator enumerator2 = configInitialItem.GetEnumerator();
			try
			{
				while (enumerator2.MoveNext())
				{
					FOX3api.ConfigInitialItem current2 = enumerator2.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(current2, writer);
					Write((FOX3api.ConfigBaseObject)current2, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
				}
			}
			finally
			{
				enumerator2.Dispose();
			}
		}
		global::System.Collections.Generic.List<FOX3api.ConfigInitialPresent> configInitialPresent = instance.configInitialPresent;
		if (configInitialPresent != null)
		{
			global::System.Collections.Generic.List<FOX3api.ConfigInitialPresent>.Enumerator enumerator3 = configInitialPresent.GetEnumerator();
			try
			{
				while (enumerator3.MoveNext())
				{
					FOX3api.ConfigInitialPresent current3 = enumerator3.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(current3, writer);
					Write((FOX3api.ConfigBaseObject)current3, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token3, writer);
				}
			}
			finally
			{
				enumerator3.Dispose();
			}
		}
		// configInitialUser is a single object, not a list, so at most one field-4 entry is
		// written and a null value writes nothing.
		FOX3api.ConfigInitialUser configInitialUser = instance.configInitialUser;
		if (configInitialUser != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoWriter.StartSubItem(configInitialUser, writer);
			// The single object is written with the same sub-item framing as list elements.
			Write((FOX3api.ConfigBaseObject)configInitialUser, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token4, writer);
		}
		// Field 5 is written after field 4 even though it is a list, which keeps the output in
		// field number order.
		global::System.Collections.Generic.List<FOX3api.ConfigLevelInformation> configLevelInformation = instance.configLevelInformation;
		if (configLevelInformation != null)
		{
			global::System.Collections.Generic.List<FOX3api.ConfigLevelInformation>.Enumerator enumerator4 = configLevelInformation.GetEnumerator();
			try
			{
				while (enumerator4.MoveNext())
				{
					FOX3api.ConfigLevelInformation current4 = enumerator4.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoWriter.StartSubItem(current4, writer);
					Write((FOX3api.ConfigBaseObject)current4, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token5, writer);
				}
			}
			finally
			{
				enumerator4.Dispose();
			}
		}
		// configMaxUser is the second single sub-message, written once as field 6 when set.
		FOX3api.ConfigMaxUser configMaxUser = instance.configMaxUser;
		if (configMaxUser != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoWriter.StartSubItem(configMaxUser, writer);
			Write((FOX3api.ConfigBaseObject)configMaxUser, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token6, writer);
		}
	}

	/// <summary>
	/// Fills a ConfigUser: fields 1, 2, 3 and 5 append to lists, while fields 4 and 6 read one
	/// nested object each, merging into any object already on the instance.
	/// </summary>
	private static FOX3api.ConfigUser Read(FOX3api.ConfigUser instance, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				if (instance == null)
				{
					instance = new FOX3api.ConfigUser();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				// Same run-reading steps as in the other Read methods: use the existing list or
				// make one, and attach it only if made.
				global::System.Collections.Generic.List<FOX3api.ConfigExtraJunkPlayers> configExtraJunkPlayers = instance.configExtraJunkPlayers;
				global::System.Collections.Generic.List<FOX3api.ConfigExtraJunkPlayers> list = configExtraJunkPlayers;
				if (configExtraJunkPlayers == null)
				{
					configExtraJunkPlayers = new global::System.Collections.Generic.List<FOX3api.ConfigExtraJunkPlayers>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<FOX3api.ConfigExtraJunkPlayers> items2 = configExtraJunkPlayers;
					global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Passing null creates each element fresh; the cast throws if the shared
					// reader returns something other than ConfigExtraJunkPlayers.
					FOX3api.ConfigExtraJunkPlayers value2 = (FOX3api.ConfigExtraJunkPlayers)Read((FOX3api.ConfigBaseObject)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
					items2.Add(value2);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// Attach the list only when it was created in this case.
				list = ((list != configExtraJunkPlayers) ? configExtraJunkPlayers : null);
				if (list != null)
				{
					instance.configExtraJunkPlayers = list;
				}
				break;
			case 2:
				if (instance == null)
				{
					instance = new FOX3api.ConfigUser();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				global::System.Collections.Generic.List<FOX3api.ConfigInitialItem> configInitialItem = instance.configInitialItem;
				global::System.Collections.Generic.List<FOX3api.ConfigInitialItem> list2 = configInitialItem;
				if (configInitialItem == null)
				{
					configInitialItem = new global::System.Collections.Generic.List<FOX3api.ConfigInitialItem>();
				}
				int fieldNumber2 = reader.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<FOX3api.ConfigInitialItem> items4 = configInitialItem;
					global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					FOX3api.ConfigInitialItem value4 = (FOX3api.ConfigInitialItem)Read((FOX3api.ConfigBaseObject)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token4, reader);
					items4.Add(value4);
				}
				while (reader.TryReadFieldHeader(fieldNumber2));
				list2 = ((list2 != configInitialItem) ? configInitialItem : null);
				if (list2 != null)
				{
					instance.configInitialItem = list2;
				}
				break;
			case 3:
				if (instance == null)
				{
					instance = new FOX3api.ConfigUser();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				global::System.Collections.Generic.List<FOX3api.ConfigInitialPresent> configInitialPresent = instance.configInitialPresent;
				global::System.Collections.Generic.List<FOX3api.ConfigInitialPresent> list3 = configInitialPresent;
				if (configInitialPresent == null)
				{
					configInitialPresent = new global::System.Collections.Generic.List<FOX3api.ConfigInitialPresent>();
				}
				int fieldNumber3 = reader.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<FOX3api.ConfigInitialPresent> items6 = configInitialPresent;
					global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					FOX3api.ConfigInitialPresent value6 = (FOX3api.ConfigInitialPresent)Read((FOX3api.ConfigBaseObject)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token6, reader);
					items6.Add(value6);
				}
				while (reader.TryReadFieldHeader(fieldNumber3));
				list3 = ((list3 != configInitialPresent) ? configInitialPresent : null);
				if (list3 != null)
				{
					instance.configInitialPresent = list3;
				}
				break;
			// Field 4 is a single sub-message, so there is no run loop and no list.
			case 4:
			{
				if (instance == null)
				{
					instance = new FOX3api.ConfigUser();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				// The existing value, which may be null, is handed to Read so the incoming fields
				// are merged into it.
				FOX3api.ConfigInitialUser configInitialUser = instance.configInitialUser;
				global::ProtoBuf.SubItemToken token7 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				// Because the current object is passed in, a second field-4 entry in the data
				// updates the same object field by field instead of replacing it.
				FOX3api.ConfigInitialUser value7 = (FOX3api.ConfigInitialUser)Read((FOX3api.ConfigBaseObject)configInitialUser, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token7, reader);
				FOX3api.ConfigInitialUser readUser = value7;
				// Read returns the filled object, so this check only matters when the shared
				// reader returns null; an existing object is then kept.
				if (readUser != null)
				{
					instance.configInitialUser = readUser;
				}
				break;
			}
			case 5:
			{
				if (instance == null)
				{
					instance = new FOX3api.ConfigUser();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				// Field 5 handles a list again, with the same steps as fields 1 to 3.
				global::System.Collections.Generic.List<FOX3api.ConfigLevelInformation> configLevelInformation = instance.configLevelInformation;
				global::System.Collections.Generic.List<FOX3api.ConfigLevelInformation> list4 = configLevelInformation;
				if (configLevelInformation == null)
				{
					configLevelInformation = new global::System.Collections.Generic.List<FOX3api.ConfigLevelInformation>();
				}
				int fieldNumber4 = reader.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<FOX3api.ConfigLevelInformation> items10 = configLevelInformation;
					global::ProtoBuf.SubItemToken token10 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					FOX3api.ConfigLevelInformation value10 = (FOX3api.ConfigLevelInformation)Read((FOX3api.ConfigBaseObject)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token10, reader);
					items10.Add(value10);
				}
				while (reader.TryReadFieldHeader(fieldNumber4));
				// The list is non-null only when it was created here.
				list4 = ((list4 != configLevelInformation) ? configLevelInformation : null);
				if (list4 != null)
				{
					instance.configLevelInformation = list4;
				}
				break;
			}
			// Field 6 follows the same merge rules as field 4, for configMaxUser.
			case 6:
			{
				if (instance == null)
				{
					instance = new FOX3api.ConfigUser();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				FOX3api.ConfigMaxUser configMaxUser = instance.configMaxUser;
				global::ProtoBuf.SubItemToken token11 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				// The existing configMaxUser, if any, is filled in place by the shared reader.
				FOX3api.ConfigMaxUser value11 = (FOX3api.ConfigMaxUser)Read((FOX3api.ConfigBaseObject)configMaxUser, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token11, reader);
				FOX3api.ConfigMaxUser readMaxUser = value11;
				// Stores the result only when it is non-null, so a null result never clears a
				// value that was set before.
				if (readMaxUser != null)
				{
					instance.configMaxUser = readMaxUser;
				}
				break;
			}
			// Other field numbers are skipped after the instance is made sure to exist.
			default:
				if (instance == null)
				{
					instance = new FOX3api.ConfigUser();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				reader.SkipField();
				break;
			}
		}
		// An empty input gives a new ConfigUser with all members left as the constructor set them.
		if (instance == null)
		{
			instance = new FOX3api.ConfigUser();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Writes a ConfigTransfer's four lists as fields 1 to 4; unlike the other writers, elements go
	/// to overloads for their own types and are not cast to a base type.
	/// </summary>
	private static void Write(FOX3api.ConfigTransfer instance, ProtoBuf.ProtoWriter writer)
	{
		// Exact-type check as in the other writers; subclasses throw.
		if (instance.GetType() != typeof(FOX3api.ConfigTransfer))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigTransfer), instance.GetType());
		}
		// Field 1: bonus items, skipped when the list is null.
		global::System.Collections.Generic.List<FOX3api.ConfigTransferBonusItem> configTransferBonusItem = instance.configTransferBonusItem;
		if (configTransferBonusItem != null)
		{
			global::System.Collections.Generic.List<FOX3api.ConfigTransferBonusItem>.Enumerator enumerator = configTransferBonusItem.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					FOX3api.ConfigTransferBonusItem current = enumerator.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
					// Overload resolution picks the ConfigTransferBonusItem writer from the
					// element's static type.
					Write(current, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		// Field 2: drop rates, written one sub-message per element.
		global::System.Collections.Generic.List<FOX3api.ConfigTransferDropRate> configTransferDropRate = instance.configTransferDropRate;
		if (configTransferDropRate != null)
		{
			global::System.Collections.Generic.List<FOX3api.ConfigTransferDropRate>.Enumerator enumerator2 = configTransferDropRate.GetEnumerator();
			try
			{
				while (enumerator2.MoveNext())
				{
					FOX3api.ConfigTransferDropRate current2 = enumerator2.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(current2, writer);
					Write(current2, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
				}
			}
			finally
			{
				enumerator2.Dispose();
			}
		}
		// Field 3 is written before field 4 so that the fields come out in ascending order.
		global::System.Collections.Generic.List<FOX3api.ConfigTransferKadaiTrainingPoints> configTransferKadaiTrainingPoints = instance.configTransferKadaiTrainingPoints;
		if (configTransferKadaiTrainingPoints != null)
		{
			global::System.Collections.Generic.List<FOX3api.ConfigTransferKadaiTrainingPoints>.Enumerator enumerator3 = configTransferKadaiTrainingPoints.GetEnumerator();
			try
			{
				while (enumerator3.MoveNext())
				{
					FOX3api.ConfigTransferKadaiTrainingPoints current3 = enumerator3.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(current3, writer);
					Write(current3, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token3, writer);
				}
			}
			finally
			{
				enumerator3.Dispose();
			}
		}
		// Field 4 is the last list; a null list writes nothing.
		global::System.Collections.Generic.List<FOX3api.ConfigTransferTrainingPoints> configTransferTrainingPoints = instance.configTransferTrainingPoints;
		if (configTransferTrainingPoints != null)
		{
			global::System.Collections.Generic.List<FOX3api.ConfigTransferTrainingPoints>.Enumerator enumerator4 = configTransferTrainingPoints.GetEnumerator();
			try
			{
				while (enumerator4.MoveNext())
				{
					FOX3api.ConfigTransferTrainingPoints current4 = enumerator4.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoWriter.StartSubItem(current4, writer);
					Write(current4, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token4, writer);
				}
			}
			finally
			{
				enumerator4.Dispose();
			}
		}
	}

	/// <summary>
	/// Fills a ConfigTransfer from fields 1 to 4, each a run of sub-messages added to its own list,
	/// and skips any other field.
	/// </summary>
	private static FOX3api.ConfigTransfer Read(FOX3api.ConfigTransfer instance, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				if (instance == null)
				{
					instance = new FOX3api.ConfigTransfer();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				global::System.Collections.Generic.List<FOX3api.ConfigTransferBonusItem> configTransferBonusItem = instance.configTransferBonusItem;
				global::System.Collections.Generic.List<FOX3api.ConfigTransferBonusItem> list = configTransferBonusItem;
				if (configTransferBonusItem == null)
				{
					configTransferBonusItem = new global::System.Collections.Generic.List<FOX3api.ConfigTransferBonusItem>();
				}
				// Field number saved so that consecutive field-1 entries are read in one pass.
				int fieldNumber = reader.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<FOX3api.ConfigTransferBonusItem> items2 = configTransferBonusItem;
					global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// The typed overload is called with null to build each element, so no cast is
					// needed here.
					FOX3api.ConfigTransferBonusItem value2 = Read((FOX3api.ConfigTransferBonusItem)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
					items2.Add(value2);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// For example, with configTransferBonusItem null and two field-1 entries in the
				// data, a new list of two items is made here and attached below.
				list = ((list != configTransferBonusItem) ? configTransferBonusItem : null);
				if (list != null)
				{
					instance.configTransferBonusItem = list;
				}
				break;
			case 2:
				if (instance == null)
				{
					instance = new FOX3api.ConfigTransfer();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				global::System.Collections.Generic.List<FOX3api.ConfigTransferDropRate> configTransferDropRate = instance.configTransferDropRate;
				global::System.Collections.Generic.List<FOX3api.ConfigTransferDropRate> list2 = configTransferDropRate;
				if (configTransferDropRate == null)
				{
					configTransferDropRate = new global::System.Collections.Generic.List<FOX3api.ConfigTransferDropRate>();
				}
				int fieldNumber2 = reader.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<FOX3api.ConfigTransferDropRate> items4 = configTransferDropRate;
					global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Drop rates are read by their own typed overload, one per field-2 entry.
					FOX3api.ConfigTransferDropRate value4 = Read((FOX3api.ConfigTransferDropRate)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token4, reader);
					items4.Add(value4);
				}
				while (reader.TryReadFieldHeader(fieldNumber2));
				list2 = ((list2 != configTransferDropRate) ? configTransferDropRate : null);
				if (list2 != null)
				{
					instance.configTransferDropRate = list2;
				}
				break;
			case 3:
				if (instance == null)
				{
					instance = new FOX3api.ConfigTransfer();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				global::System.Collections.Generic.List<FOX3api.ConfigTransferKadaiTrainingPoints> configTransferKadaiTrainingPoints = instance.configTransferKadaiTrainingPoints;
				global::System.Collections.Generic.List<FOX3api.ConfigTransferKadaiTrainingPoints> list3 = configTransferKadaiTrainingPoints;
				if (configTransferKadaiTrainingPoints == null)
				{
					configTransferKadaiTrainingPoints = new global::System.Collections.Generic.List<FOX3api.ConfigTransferKadaiTrainingPoints>();
				}
				int fieldNumber3 = reader.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<FOX3api.ConfigTransferKadaiTrainingPoints> items6 = configTransferKadaiTrainingPoints;
					global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Each field-3 entry becomes a new ConfigTransferKadaiTrainingPoints element.
					FOX3api.ConfigTransferKadaiTrainingPoints value6 = Read((FOX3api.ConfigTransferKadaiTrainingPoints)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token6, reader);
					items6.Add(value6);
				}
				while (reader.TryReadFieldHeader(fieldNumber3));
				list3 = ((list3 != configTransferKadaiTrainingPoints) ? configTransferKadaiTrainingPoints : null);
				if (list3 != null)
				{
					instance.configTransferKadaiTrainingPoints = list3;
				}
				break;
			case 4:
				if (instance == null)
				{
					instance = new FOX3api.ConfigTransfer();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				// list4 is the working list and list5 keeps the original reference, a different
				// naming from the first three cases.
				global::System.Collections.Generic.List<FOX3api.ConfigTransferTrainingPoints> list4 = instance.configTransferTrainingPoints;
				global::System.Collections.Generic.List<FOX3api.ConfigTransferTrainingPoints> list5 = list4;
				if (list4 == null)
				{
					list4 = new global::System.Collections.Generic.List<FOX3api.ConfigTransferTrainingPoints>();
				}
				int fieldNumber4 = reader.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<FOX3api.ConfigTransferTrainingPoints> items8 = list4;
					global::ProtoBuf.SubItemToken token8 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Each field-4 entry is read into a new element through the typed overload.
					FOX3api.ConfigTransferTrainingPoints value8 = Read((FOX3api.ConfigTransferTrainingPoints)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token8, reader);
					items8.Add(value8);
				}
				while (reader.TryReadFieldHeader(fieldNumber4));
				// list5 becomes the new list only when list4 was created in this case.
				list5 = ((list5 != list4) ? list4 : null);
				if (list5 != null)
				{
					instance.configTransferTrainingPoints = list5;
				}
				break;
			// Unknown fields are skipped, keeping the reader aligned on the next header.
			default:
				if (instance == null)
				{
					instance = new FOX3api.ConfigTransfer();
					global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				reader.SkipField();
				break;
			}
		}
		// With no fields in the data, a new empty ConfigTransfer is returned.
		if (instance == null)
		{
			instance = new FOX3api.ConfigTransfer();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Writes a ConfigLinks, whose only member is the configLink list, as repeated field 1.
	/// </summary>
	private static void Write(FOX3api.ConfigLinks instance, ProtoBuf.ProtoWriter writer)
	{
		// A subclass of ConfigLinks is rejected before any output is written.
		if (instance.GetType() != typeof(FOX3api.ConfigLinks))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigLinks), instance.GetType());
		}
		global::System.Collections.Generic.List<FOX3api.ConfigLink> configLink = instance.configLink;
		// A null list writes nothing, which makes the whole ConfigLinks an empty message.
		if (configLink == null)
		{
			return;
		}
		global::System.Collections.Generic.List<FOX3api.ConfigLink>.Enumerator enumerator = configLink.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				FOX3api.ConfigLink current = enumerator.Current;
				// Each link is written as a length-delimited field-1 entry.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
				// Link bodies are written through the ConfigBaseObject2 overload, the same base
				// used for the store items.
				Write((FOX3api.ConfigBaseObject2)current, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		finally
		{
			enumerator.Dispose();
		}
	}
}
