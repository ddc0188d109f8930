/*
 * A single bitrate rule made of an operator (Less, Greater, Between or None) and up to two bounds
 * in Kbps, stored in XML as Op, B1, B2 and Id. CreateBitrateMatcher turns the rule into a
 * Predicate<int>, IsValid checks the bounds the operator uses, and ToString gives a label. Less
 * reads only Bitrate2, Greater reads only Bitrate1, and Between reads both.
 */
namespace RALRATRO.Core.Options
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    public class BitrateCondition
    {
        private Guid id;
        private ConditionEnum operatorEnum;
        private int rate1;
        private int rate2;

        /// <summary>
        /// Used by XmlSerializer, which fills Id and the bounds from the elements. Operator starts
        /// as None, so IsValid returns false until it is set.
        /// </summary>
        public BitrateCondition()
        {
            this.Operator = ConditionEnum.None;
        }

        public BitrateCondition(ConditionEnum op, int bitrate1, int bitrate2)
        {
            this.Operator = op;
            this.Bitrate1 = bitrate1;
            this.Bitrate2 = bitrate2;
            // Each rule built this way gets a fresh Id, and BitrateConditions.Index refers to that
            // Id.
            this.Id = Guid.NewGuid();
        }

        /// <summary>
        /// The operator is read once, but the returned delegates read the bounds each time they
        /// run, so later changes to the bounds change what they accept. None or any unknown
        /// operator accepts every value.
        /// </summary>
        internal Predicate<int> CreateBitrateMatcher()
        {
            switch (this.Operator)
            {
                case ConditionEnum.Less:
                    return new Predicate<int>(this.EvalLessThan);

                case ConditionEnum.Greater:
                    return new Predicate<int>(this.EvalGreaterThan);

                case ConditionEnum.Between:
                    return new Predicate<int>(this.EvalBetween);
            }
            return value => true;
        }

        /// <summary>
        /// Inclusive at both ends. With B1=128 and B2=320, the values 128 and 320 pass and 127
        /// fails.
        /// </summary>
        private bool EvalBetween(int value)
        {
            if (value < this.Bitrate1)
            {
                return false;
            }
            return (value <= this.Bitrate2);
        }

        /// <summary>
        /// Inclusive even though ToString shows "&gt;": with B1=128, a value of 128 passes.
        /// </summary>
        private bool EvalGreaterThan(int value)
        {
            return (value >= this.Bitrate1);
        }

        /// <summary>
        /// Inclusive: with B2=256, a value of 256 passes.
        /// </summary>
        private bool EvalLessThan(int value)
        {
            return (value <= this.Bitrate2);
        }

        /// <summary>
        /// Less needs a positive upper bound, Greater accepts a lower bound of 0, and Between
        /// accepts equal bounds such as 128/128. None returns false, so ApplyCondition rejects it.
        /// </summary>
        public bool IsValid()
        {
            switch (this.Operator)
            {
                case ConditionEnum.Less:
                    return (this.Bitrate2 > 0);

                case ConditionEnum.Greater:
                    return (this.Bitrate1 >= 0);

                case ConditionEnum.Between:
                    return ((this.Bitrate1 >= 0) && (this.Bitrate2 >= this.Bitrate1));
            }
            return false;
        }

        public override string ToString()
        {
            switch (this.Operator)
            {
                case ConditionEnum.Less:
                    return ("< " + this.Bitrate2 + " Kbps");

                case ConditionEnum.Greater:
                    return ("> " + this.Bitrate1 + " Kbps");

                case ConditionEnum.Between:
                    // Produces, for example, "128 <  x  < 320 Kbps", with the double spaces coming
                    // from the padded pieces.
                    return (this.Bitrate1 + " < " + " x " + " < " + this.Bitrate2 + " Kbps");
            }
            return base.ToString();
        }

        [XmlElement]
        public Guid Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// XmlSerializer leaves out an element whose value equals its DefaultValue, so a bound of 0
        /// is not written and reads back as 0.
        /// </summary>
        [DefaultValue(0), XmlElement("B2")]
        public int Bitrate2
        {
            get
            {
                return this.rate2;
            }
            set
            {
                this.rate2 = value;
            }
        }

        [DefaultValue(0), XmlElement("B1")]
        public int Bitrate1
        {
            get
            {
                return this.rate1;
            }
            set
            {
                this.rate1 = value;
            }
        }

        [DefaultValue(0), XmlElement("Op")]
        public ConditionEnum Operator
        {
            get
            {
                return this.operatorEnum;
            }
            set
            {
                this.operatorEnum = value;
            }
        }
    }
}
