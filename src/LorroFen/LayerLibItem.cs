/*
 * Describes one user layer as display settings plus a list of slot entries, of which only the
 * first MaxitemCount are stored. LayerLibrary fills these objects from layer XML files and writes
 * them back. Within this class, only the Type setter changes MaxitemCount after construction, so
 * set Type before relying on the slot count.
 */
using System;
using System.Collections.Generic;
using static LorroFen.LayerLibItem;

namespace LorroFen
{
    public class LayerLibItem
    {
        #region Private Properties
        LayerType _type;
        #endregion
        #region Public Properties
        /// <summary>
        /// The value 16 matches the default Type, Main, whose underlying value is 0.
        /// </summary>
        public int MaxitemCount = 16;
        /// <summary>
        /// The constructor adds 16 blank entries, and LayerLibrary replaces entries by index rather
        /// than adding them.
        /// </summary>
        public List<Libitem> LayeritemList = new List<Libitem>();
        public LayerType Type
        {
            get { return _type; }
            set
            {
                _type = value;
                // Convert.ToBoolean reads the enum's underlying value: Main is 0, which gives
                // false and 16 slots, and Control is 1, which gives true and 4 slots.
                if (Convert.ToBoolean(_type))
                {
                    MaxitemCount = 4;
                }
                else
                    MaxitemCount = 16;
            }
        }
        public int Number
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public string FileName
        {
            get;
            set;
        }
        public int Colour
        {
            get;
            set;
        }
        public bool Active
        {
            get;
            set;
        }
        public bool IsonLeftSide
        {
            get;
            set;
        }
        public bool IsonLeftScreen
        {
            get;
            set;
        }


        #endregion

        #region Constructors
        public LayerLibItem()
        {
            // LayerLibrary gives the same true defaults to files that lack the side attributes.
            IsonLeftSide = true;
            IsonLeftScreen = true;
            // Sixteen placeholders make indexes 0 to 15 usable before any data is loaded.
            LayeritemList.Add(new Libitem());
            LayeritemList.Add(new Libitem());
            LayeritemList.Add(new Libitem());
            LayeritemList.Add(new Libitem());
            LayeritemList.Add(new Libitem());
            LayeritemList.Add(new Libitem());
            LayeritemList.Add(new Libitem());
            LayeritemList.Add(new Libitem());
            LayeritemList.Add(new Libitem());
            LayeritemList.Add(new Libitem());
            LayeritemList.Add(new Libitem());
            LayeritemList.Add(new Libitem());
            LayeritemList.Add(new Libitem());
            LayeritemList.Add(new Libitem());
            LayeritemList.Add(new Libitem());
            LayeritemList.Add(new Libitem());

        }
        #endregion

        #region Public Methods
        public void Additem(int location)
        {
        }
        #endregion
        #region Nested Classes
        public class Libitem
        {
            public Libitem()
            {
                Name = "Blank";
                Type = Types.BLANK;
                Number = 0;
            }
            public string Name
            {
                get;
                set;
            }

            public Types Type
            {
                get;
                set;
            }
            public int Number
            {
                get;
                set;
            }
            public int RealNumber
            {
                get;
                set;
            }

            /// <summary>
            /// Layer files store these as integers, from INPUT at 0 to BLANK at 4, so reordering
            /// the members changes how saved files read back.
            /// </summary>
            public enum Types
            {
                INPUT,
                OUTPUT,
                VCA,
                MONITOR,
                BLANK
            }
        }

        #endregion

        /// <summary>
        /// LayerType, values are Main and  Control 
        /// </summary>
        public enum LayerType
        {
            Main,
            Control
        }

    }

}
