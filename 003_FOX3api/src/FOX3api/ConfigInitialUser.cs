/*
 * Holds starting values for a new user as seven optional ints in a protobuf-net message on
 * ConfigBaseObject. Each value is a varint that is left out when 0. None is range-checked here, so
 * a negative or zero starting value passes through unchanged and reads back the same as a missing
 * one.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigInitialUser : ConfigBaseObject
    {
        /// <summary>
        /// Tags 1 to 7 follow the alphabetical order of the member names. A new member needs a
        /// fresh, unused number; inserting it into that sequence would renumber existing members
        /// and break stored data.
        /// </summary>
        private int _deckNumber = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"deckNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int deckNumber
        {
            get { return _deckNumber; }
            set { _deckNumber = value; }
        }

        /// <summary>
        /// Holds only an id; this class does not resolve it, so an id of 0 or one that matches
        /// nothing is not caught here.
        /// </summary>
        private int _defaultKadaiManagerId = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"defaultKadaiManagerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int defaultKadaiManagerId
        {
            get { return _defaultKadaiManagerId; }
            set { _defaultKadaiManagerId = value; }
        }

        /// <summary>
        /// An inventory size of 0 is the default and is omitted, so readers cannot tell a zero-size
        /// setting from a missing one.
        /// </summary>
        private int _inventorySize = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"inventorySize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int inventorySize
        {
            get { return _inventorySize; }
            set { _inventorySize = value; }
        }

        private int _maxChallengeTickets = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"maxChallengeTickets", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxChallengeTickets
        {
            get { return _maxChallengeTickets; }
            set { _maxChallengeTickets = value; }
        }

        private int _scout = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"scout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int scout
        {
            get { return _scout; }
            set { _scout = value; }
        }

        /// <summary>
        /// Like scout and training, this is a starting amount stored as a bare int, with no cap or
        /// sign check applied here.
        /// </summary>
        private int _soccerCoins = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"soccerCoins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int soccerCoins
        {
            get { return _soccerCoins; }
            set { _soccerCoins = value; }
        }

        private int _training = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"training", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int training
        {
            get { return _training; }
            set { _training = value; }
        }
    }
}
