/*
 * Compares a game value with a target value, calling both getters again on every check. The
 * operator chooses a comparison lambda, which is built in the constructor and rebuilt whenever the
 * operator property is set.
 */
using UnityEngine;
using System;
using MIVEFEN.LitJson;

namespace MIVEFEN.Rater.Controller
{
    /// <summary>
    /// T must be a comparable value type, such as the int and bool that AppRaterController uses.
    /// </summary>
    public class Condition<T> : ICondition where T : struct, IComparable<T> {
        public Func<T> targetValueGetter;
        public Func<T> gameValueGetter;
        private ConditionOperator comparisonOperator;
        private Func<bool> conditionEvaluator;

        public Condition(Func<T> targetValueGetter, Func<T> gameValueGetter, ConditionOperator comparisonOperator) {
            this.targetValueGetter = targetValueGetter;
            this.gameValueGetter = gameValueGetter;
            this.comparisonOperator = comparisonOperator;
            CreateEvaluator();
        }

        public ConditionOperator ComparisonOperator {
            get { return comparisonOperator; }
            set { comparisonOperator = value; CreateEvaluator(); }
        }

        /// <summary>
        /// The comparison is game.CompareTo(target), so GEqualThan with game 5 and target 3 is
        /// true. For bool, false sorts before true.
        /// </summary>
        private void CreateEvaluator()
        {
            // An operator outside these cases leaves the evaluator unchanged, and right after
            // construction that means null.
            switch (comparisonOperator)
            {
                case ConditionOperator.Equal:
                    this.conditionEvaluator = () => gameValueGetter().CompareTo(targetValueGetter()) == 0;
                    break;
                case ConditionOperator.NotEqual:
                    this.conditionEvaluator = () => !(gameValueGetter().CompareTo(targetValueGetter()) == 0);
                    break;
                case ConditionOperator.LessThan:
                    this.conditionEvaluator = () => gameValueGetter().CompareTo(targetValueGetter()) < 0;
                    break;
                case ConditionOperator.LEqualThan:
                    this.conditionEvaluator = () => gameValueGetter().CompareTo(targetValueGetter()) <= 0;
                    break;
                case ConditionOperator.GreaterThan:
                    this.conditionEvaluator = () => gameValueGetter().CompareTo(targetValueGetter()) > 0;
                    break;
                case ConditionOperator.GEqualThan:
                    this.conditionEvaluator = () => gameValueGetter().CompareTo(targetValueGetter()) >= 0;
                    break;
            }
        }

        /// <summary>
        /// Both getters are called on each call, so the result follows the current game and config
        /// values.
        /// </summary>
        public bool IsSatisfied() {
            return conditionEvaluator();
        }

        /// <summary>
        /// Produces text such as "5 [GEqualThan] 3 = True". The null checks cover only the
        /// displayed values, because IsSatisfied still calls both getters.
        /// </summary>
        public string GetDebugString() {
            return (gameValueGetter == null ? "null" : gameValueGetter().ToString()) +
                   " [" + comparisonOperator + "] " +
                   (targetValueGetter == null ? "null" : targetValueGetter().ToString()) + " = " + IsSatisfied
                ();
        }
    }
}
