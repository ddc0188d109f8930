/*
 * Holds the saved bitrate rules for one media mode (at most ten), the Id of the selected rule
 * (Index) and an on/off flag, all stored in XML. IsBitrateAllowed calls the cached predicate. Only
 * RefreshMatcher sets that predicate, and EnableConditions, DisableConditions, SelectCondition and
 * ApplyCondition all call it. A freshly built or deserialized object has no predicate, so
 * RefreshMatcher must run before IsBitrateAllowed is first called.
 */
namespace RALRATRO.Core.Options
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    public class BitrateConditions
    {
        /// <summary>
        /// Shared matcher that accepts every bitrate. It is used when filtering is off or the
        /// selected rule cannot be found.
        /// </summary>
        private static Predicate<int> AlwaysTrue = null;
        private List<BitrateCondition> conditionList;
        private bool enabled;
        private Guid id;
        private Predicate<int> predicate;

        static BitrateConditions()
        {
            AlwaysTrue = value => true;
        }

        public BitrateConditions()
        {
            this.Enabled = false;
        }

        private Predicate<int> GetPredicate()
        {
            return this.predicate;
        }

        private void SetPredicate(Predicate<int> value)
        {
            this.predicate = value;
        }

        /// <summary>
        /// Calls the cached predicate, which is null until RefreshMatcher has run.
        /// </summary>
        internal bool IsBitrateAllowed(int value)
        {
            return this.GetPredicate()(value);
        }

        /// <summary>
        /// If filtering is on but Index matches no rule, for example one dropped by the ten-rule
        /// cap, filtering is switched off instead of being left without a rule.
        /// </summary>
        internal void RefreshMatcher()
        {
            if (!this.Enabled)
            {
                this.SetPredicate(AlwaysTrue);
            }
            else
            {
                BitrateCondition local1 = this.Conditions.Find(new Predicate<BitrateCondition>(this.IsCurrentId));
                if (local1 != null)
                {
                    this.SetPredicate(local1.CreateBitrateMatcher());
                }
                else
                {
                    this.Enabled = false;
                    this.SetPredicate(AlwaysTrue);
                }
            }
        }

        /// <summary>
        /// Looks for a stored rule with the same operator and the same bounds that operator reads.
        /// Bounds the operator ignores are not compared, so Less 0/256 and Less 64/256 count as the
        /// same rule. Returns null for None or when nothing matches.
        /// </summary>
        private BitrateCondition GetSimilarCondition(BitrateCondition condition)
        {
            switch (condition.Operator)
            {
                case ConditionEnum.Less:
                    using (List<BitrateCondition>.Enumerator enumerator = this.Conditions.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            BitrateCondition condition1 = enumerator.Current;
                            if ((condition1.Operator == condition.Operator) && (condition1.Bitrate2 == condition.Bitrate2))
                            {
                                return condition1;
                            }
                        }
                    }
                    break;

                case ConditionEnum.Greater:
                    using (List<BitrateCondition>.Enumerator enumerator2 = this.Conditions.GetEnumerator())
                    {
                        while (enumerator2.MoveNext())
                        {
                            BitrateCondition condition2 = enumerator2.Current;
                            if ((condition2.Operator == condition.Operator) && (condition2.Bitrate1 == condition.Bitrate1))
                            {
                                return condition2;
                            }
                        }
                    }
                    break;

                case ConditionEnum.Between:
                    using (List<BitrateCondition>.Enumerator enumerator3 = this.Conditions.GetEnumerator())
                    {
                        while (enumerator3.MoveNext())
                        {
                            BitrateCondition condition3 = enumerator3.Current;
                            if (((condition3.Operator == condition.Operator) && (condition3.Bitrate1 == condition.Bitrate1)) && (condition3.Bitrate2 == condition.Bitrate2))
                            {
                                return condition3;
                            }
                        }
                    }
                    break;
            }
            return null;
        }

        private bool IsCurrentId(BitrateCondition condition)
        {
            return (condition.Id == this.Index);
        }

        /// <summary>
        /// Choosing the rule that is already active returns false and changes nothing. Otherwise
        /// the rule is selected and enabled. The result is false if the Id is not in the list,
        /// because RefreshMatcher then turns filtering off.
        /// </summary>
        internal bool SelectCondition(Guid id)
        {
            if (this.Enabled)
            {
                if (id == this.Index)
                {
                    return false;
                }
            }
            this.Index = id;
            this.EnableConditions();
            return this.Enabled;
        }

        internal void DisableConditions()
        {
            this.Enabled = false;
            this.RefreshMatcher();
        }

        internal void EnableConditions()
        {
            this.Enabled = true;
            this.RefreshMatcher();
        }

        /// <summary>
        /// An invalid rule is rejected and nothing changes. A rule that matches a stored one reuses
        /// that entry and its Id, so the list gets no duplicate. The result tells whether filtering
        /// ended up enabled.
        /// </summary>
        internal bool ApplyCondition(BitrateCondition condition)
        {
            if (condition.IsValid())
            {
                BitrateCondition local1 = this.GetSimilarCondition(condition);
                if (local1 == null)
                {
                    this.AddCondition(condition);
                    this.Index = condition.Id;
                }
                else
                {
                    this.Index = local1.Id;
                }
                this.EnableConditions();
                return this.Enabled;
            }
            return false;
        }

        /// <summary>
        /// New rules go to the end and the oldest at the front are dropped. With ten rules stored,
        /// adding an eleventh removes the one at position 0.
        /// </summary>
        private void AddCondition(BitrateCondition condition)
        {
            this.Conditions.Add(condition);
            while (this.Conditions.Count > 10)
            {
                this.Conditions.RemoveAt(0);
            }
        }

        [DefaultValue(false), XmlElement]
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }

        /// <summary>
        /// Has no setter, so XmlSerializer adds each Bitrate element to the list returned by this
        /// getter. The list is created when first read.
        /// </summary>
        [XmlElement("Bitrate")]
        public List<BitrateCondition> Conditions
        {
            get
            {
                if (this.conditionList == null)
                {
                    this.conditionList = new List<BitrateCondition>();
                }
                return this.conditionList;
            }
        }

        /// <summary>
        /// Holds the Id of the selected rule, not its position in Conditions.
        /// </summary>
        [XmlElement]
        public Guid Index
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
    }
}
