namespace Galritra.Data
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    
    
    public class ShowCueFileException : System.Exception
    {
        
        public ShowCueFileException(string message) : 
                base(message)
        {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Channel
    {
        
        private ChannelBusData busDataField;
        
        private SerializableDictionary<string,string> channelDictionaryData;
        
        private ChannelEQSequence eQSequenceField;
        
        private string inputChannelNameField;
        
        private ChannelInputGain inputGainField;
        
        /// <remarks/>
        public ChannelBusData BusData
        {
            get
            {
                return this.busDataField;
            }
            set
            {
                this.busDataField = value;
            }
        }

        /// <remarks/>
        public SerializableDictionary<string, string> ChannelDictionaryData
        {
            get
            {
                return this.channelDictionaryData;
            }
            set
            {
                this.channelDictionaryData = value;
            }
        }
        
        /// <remarks/>
        public ChannelEQSequence EQSequence
        {
            get
            {
                return this.eQSequenceField;
            }
            set
            {
                this.eQSequenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InputChannelName
        {
            get
            {
                return this.inputChannelNameField;
            }
            set
            {
                this.inputChannelNameField = value;
            }
        }
        
        /// <remarks/>
        public ChannelInputGain InputGain
        {
            get
            {
                return this.inputGainField;
            }
            set
            {
                this.inputGainField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ChannelBusData
    {
        
        private string busA_leftGainField;
        
        private int busA_LeftModeSwField;
        
        private int busA_LeftNameField;
        
        private int busA_LeftOnSwField;
        
        private float busA_leftSourceSwField;
        
        private int busA_leftVcaCtrlSwField;
        
        private string busA_PanField;
        
        private int busA_RightGainField;
        
        private int busA_RightModeSwField;
        
        private int busA_RightNameField;
        
        private int busA_RightOnSwField;
        
        private float busA_RightSourceSwField;
        
        private int busA_RightVcaCtrlSwField;
        
        private float busA_StereoSwField;
        
        public ChannelBusData()
        {
            this.busA_StereoSwField = ((float)(0));
            this.busA_LeftNameField = 0;
            this.busA_LeftModeSwField = 0;
            this.busA_LeftOnSwField = 0;
            this.busA_leftSourceSwField = ((float)(0));
            this.busA_leftVcaCtrlSwField = 0;
            this.busA_RightNameField = 0;
            this.busA_RightModeSwField = 0;
            this.busA_RightOnSwField = 0;
            this.busA_RightSourceSwField = ((float)(0));
            this.busA_RightVcaCtrlSwField = 0;
            this.busA_RightGainField = 0;
        }
        
        /// <remarks/>
        public string BusA_leftGain
        {
            get
            {
                return this.busA_leftGainField;
            }
            set
            {
                this.busA_leftGainField = value;
            }
        }
        
        /// <remarks/>
        public int BusA_LeftModeSw
        {
            get
            {
                return this.busA_LeftModeSwField;
            }
            set
            {
                this.busA_LeftModeSwField = value;
            }
        }
        
        /// <remarks/>
        public int BusA_LeftName
        {
            get
            {
                return this.busA_LeftNameField;
            }
            set
            {
                this.busA_LeftNameField = value;
            }
        }
        
        /// <remarks/>
        public int BusA_LeftOnSw
        {
            get
            {
                return this.busA_LeftOnSwField;
            }
            set
            {
                this.busA_LeftOnSwField = value;
            }
        }
        
        /// <remarks/>
        public float BusA_leftSourceSw
        {
            get
            {
                return this.busA_leftSourceSwField;
            }
            set
            {
                this.busA_leftSourceSwField = value;
            }
        }
        
        /// <remarks/>
        public int BusA_leftVcaCtrlSw
        {
            get
            {
                return this.busA_leftVcaCtrlSwField;
            }
            set
            {
                this.busA_leftVcaCtrlSwField = value;
            }
        }
        
        /// <remarks/>
        public string BusA_Pan
        {
            get
            {
                return this.busA_PanField;
            }
            set
            {
                this.busA_PanField = value;
            }
        }
        
        /// <remarks/>
        public int BusA_RightGain
        {
            get
            {
                return this.busA_RightGainField;
            }
            set
            {
                this.busA_RightGainField = value;
            }
        }
        
        /// <remarks/>
        public int BusA_RightModeSw
        {
            get
            {
                return this.busA_RightModeSwField;
            }
            set
            {
                this.busA_RightModeSwField = value;
            }
        }
        
        /// <remarks/>
        public int BusA_RightName
        {
            get
            {
                return this.busA_RightNameField;
            }
            set
            {
                this.busA_RightNameField = value;
            }
        }
        
        /// <remarks/>
        public int BusA_RightOnSw
        {
            get
            {
                return this.busA_RightOnSwField;
            }
            set
            {
                this.busA_RightOnSwField = value;
            }
        }
        
        /// <remarks/>
        public float BusA_RightSourceSw
        {
            get
            {
                return this.busA_RightSourceSwField;
            }
            set
            {
                this.busA_RightSourceSwField = value;
            }
        }
        
        /// <remarks/>
        public int BusA_RightVcaCtrlSw
        {
            get
            {
                return this.busA_RightVcaCtrlSwField;
            }
            set
            {
                this.busA_RightVcaCtrlSwField = value;
            }
        }
        
        /// <remarks/>
        public float BusA_StereoSw
        {
            get
            {
                return this.busA_StereoSwField;
            }
            set
            {
                this.busA_StereoSwField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ChannelEQSequence
    {
        
        private int eQ_BypassField;
        
        private int hF_BypassField;
        
        private float hF_FreqField;
        
        private float hF_GainField;
        
        private float hF_QField;
        
        private int hF_ShelfField;
        
        private int hMF_BypassField;
        
        private float hMF_FreqField;
        
        private float hMF_GainField;
        
        private float hMF_QField;
        
        private int hMF_ShelfField;
        
        private int hPF_BypassField;
        
        private float hPF_FreqField;
        
        private int lF_BypassField;
        
        private float lF_FreqField;
        
        private float lF_GainField;
        
        private float lF_QField;
        
        private int lF_ShelfField;
        
        private int lMF_BypassField;
        
        private float lMF_FreqField;
        
        private float lMF_GainField;
        
        private float lMF_QField;
        
        private int lMF_ShelfField;
        
        private int lPF_BypassField;
        
        private float lPF_FreqField;
        
        public ChannelEQSequence()
        {
            this.eQ_BypassField = 0;
            this.hF_BypassField = 0;
            this.hF_FreqField = ((float)(20));
            this.hF_GainField = ((float)(0));
            this.hF_QField = ((float)(1));
            this.hF_ShelfField = 0;
            this.hMF_BypassField = 0;
            this.hMF_FreqField = ((float)(20));
            this.hMF_GainField = ((float)(0));
            this.hMF_QField = ((float)(1));
            this.hMF_ShelfField = 0;
            this.hPF_BypassField = 0;
            this.hPF_FreqField = ((float)(20));
            this.lF_BypassField = 0;
            this.lF_FreqField = ((float)(20));
            this.lF_GainField = ((float)(0));
            this.lF_QField = ((float)(1));
            this.lF_ShelfField = 0;
            this.lMF_BypassField = 0;
            this.lMF_FreqField = ((float)(20));
            this.lMF_GainField = ((float)(0));
            this.lMF_QField = ((float)(1));
            this.lMF_ShelfField = 0;
            this.lPF_BypassField = 0;
            this.lPF_FreqField = ((float)(20));
        }
        
        /// <remarks/>
        public int EQ_Bypass
        {
            get
            {
                return this.eQ_BypassField;
            }
            set
            {
                this.eQ_BypassField = value;
            }
        }
        
        /// <remarks/>
        public int HF_Bypass
        {
            get
            {
                return this.hF_BypassField;
            }
            set
            {
                this.hF_BypassField = value;
            }
        }
        
        /// <remarks/>
        public float HF_Freq
        {
            get
            {
                return this.hF_FreqField;
            }
            set
            {
                this.hF_FreqField = value;
            }
        }
        
        /// <remarks/>
        public float HF_Gain
        {
            get
            {
                return this.hF_GainField;
            }
            set
            {
                this.hF_GainField = value;
            }
        }
        
        /// <remarks/>
        public float HF_Q
        {
            get
            {
                return this.hF_QField;
            }
            set
            {
                this.hF_QField = value;
            }
        }
        
        /// <remarks/>
        public int HF_Shelf
        {
            get
            {
                return this.hF_ShelfField;
            }
            set
            {
                this.hF_ShelfField = value;
            }
        }
        
        /// <remarks/>
        public int HMF_Bypass
        {
            get
            {
                return this.hMF_BypassField;
            }
            set
            {
                this.hMF_BypassField = value;
            }
        }
        
        /// <remarks/>
        public float HMF_Freq
        {
            get
            {
                return this.hMF_FreqField;
            }
            set
            {
                this.hMF_FreqField = value;
            }
        }
        
        /// <remarks/>
        public float HMF_Gain
        {
            get
            {
                return this.hMF_GainField;
            }
            set
            {
                this.hMF_GainField = value;
            }
        }
        
        /// <remarks/>
        public float HMF_Q
        {
            get
            {
                return this.hMF_QField;
            }
            set
            {
                this.hMF_QField = value;
            }
        }
        
        /// <remarks/>
        public int HMF_Shelf
        {
            get
            {
                return this.hMF_ShelfField;
            }
            set
            {
                this.hMF_ShelfField = value;
            }
        }
        
        /// <remarks/>
        public int HPF_Bypass
        {
            get
            {
                return this.hPF_BypassField;
            }
            set
            {
                this.hPF_BypassField = value;
            }
        }
        
        /// <remarks/>
        public float HPF_Freq
        {
            get
            {
                return this.hPF_FreqField;
            }
            set
            {
                this.hPF_FreqField = value;
            }
        }
        
        /// <remarks/>
        public int LF_Bypass
        {
            get
            {
                return this.lF_BypassField;
            }
            set
            {
                this.lF_BypassField = value;
            }
        }
        
        /// <remarks/>
        public float LF_Freq
        {
            get
            {
                return this.lF_FreqField;
            }
            set
            {
                this.lF_FreqField = value;
            }
        }
        
        /// <remarks/>
        public float LF_Gain
        {
            get
            {
                return this.lF_GainField;
            }
            set
            {
                this.lF_GainField = value;
            }
        }
        
        /// <remarks/>
        public float LF_Q
        {
            get
            {
                return this.lF_QField;
            }
            set
            {
                this.lF_QField = value;
            }
        }
        
        /// <remarks/>
        public int LF_Shelf
        {
            get
            {
                return this.lF_ShelfField;
            }
            set
            {
                this.lF_ShelfField = value;
            }
        }
        
        /// <remarks/>
        public int LMF_Bypass
        {
            get
            {
                return this.lMF_BypassField;
            }
            set
            {
                this.lMF_BypassField = value;
            }
        }
        
        /// <remarks/>
        public float LMF_Freq
        {
            get
            {
                return this.lMF_FreqField;
            }
            set
            {
                this.lMF_FreqField = value;
            }
        }
        
        /// <remarks/>
        public float LMF_Gain
        {
            get
            {
                return this.lMF_GainField;
            }
            set
            {
                this.lMF_GainField = value;
            }
        }
        
        /// <remarks/>
        public float LMF_Q
        {
            get
            {
                return this.lMF_QField;
            }
            set
            {
                this.lMF_QField = value;
            }
        }
        
        /// <remarks/>
        public int LMF_Shelf
        {
            get
            {
                return this.lMF_ShelfField;
            }
            set
            {
                this.lMF_ShelfField = value;
            }
        }
        
        /// <remarks/>
        public int LPF_Bypass
        {
            get
            {
                return this.lPF_BypassField;
            }
            set
            {
                this.lPF_BypassField = value;
            }
        }
        
        /// <remarks/>
        public float LPF_Freq
        {
            get
            {
                return this.lPF_FreqField;
            }
            set
            {
                this.lPF_FreqField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ChannelInputGain
    {
        
        private int delaySwField;
        
        private float delayValField;
        
        private int filterSwField;
        
        private float frequencySwField;
        
        private float micGainField;
        
        private int phantomSwField;
        
        private int phaseSWField;
        
        private float trimField;
        
        private string userChannelNameField;
        
        public ChannelInputGain()
        {
            this.userChannelNameField = "";
            this.phaseSWField = 1;
            this.phantomSwField = 0;
            this.filterSwField = 1;
            this.delaySwField = 0;
            this.micGainField = ((float)(33));
            this.trimField = ((float)(6));
            this.delayValField = ((float)(96));
            this.frequencySwField = ((float)(2555));
        }
        
        /// <remarks/>
        public int DelaySw
        {
            get
            {
                return this.delaySwField;
            }
            set
            {
                this.delaySwField = value;
            }
        }
        
        /// <remarks/>
        public float DelayVal
        {
            get
            {
                return this.delayValField;
            }
            set
            {
                this.delayValField = value;
            }
        }
        
        /// <remarks/>
        public int FilterSw
        {
            get
            {
                return this.filterSwField;
            }
            set
            {
                this.filterSwField = value;
            }
        }
        
        /// <remarks/>
        public float FrequencySw
        {
            get
            {
                return this.frequencySwField;
            }
            set
            {
                this.frequencySwField = value;
            }
        }
        
        /// <remarks/>
        public float MicGain
        {
            get
            {
                return this.micGainField;
            }
            set
            {
                this.micGainField = value;
            }
        }
        
        /// <remarks/>
        public int PhantomSw
        {
            get
            {
                return this.phantomSwField;
            }
            set
            {
                this.phantomSwField = value;
            }
        }
        
        /// <remarks/>
        public int PhaseSW
        {
            get
            {
                return this.phaseSWField;
            }
            set
            {
                this.phaseSWField = value;
            }
        }
        
        /// <remarks/>
        public float Trim
        {
            get
            {
                return this.trimField;
            }
            set
            {
                this.trimField = value;
            }
        }
        
        /// <remarks/>
        public string UserChannelName
        {
            get
            {
                return this.userChannelNameField;
            }
            set
            {
                this.userChannelNameField = value;
            }
        }
    }
    
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue>
        : Dictionary<TKey, TValue>, IXmlSerializable
    {
        #region IXmlSerializable Members
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");

                reader.ReadStartElement("key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                this.Add(key, value);
                reader.ReadEndElement();
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            foreach (TKey key in this.Keys)
            {
                writer.WriteStartElement("item");

                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement("value");
                TValue value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }
        #endregion
    }
}
