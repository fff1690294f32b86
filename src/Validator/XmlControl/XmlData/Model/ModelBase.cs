/*
 * Gives every node of the submission model its parent link, order number and four subscripts. It
 * also provides reflection walkers over each node's public properties. GetItems walks the whole
 * subtree and yields its data templates, GetChildItems yields only the node's own templates, and
 * GetModels yields the node itself followed by every descendant node. SetOrders walks the same
 * way, renumbering list entries and resetting every parent link downward, so it can re-establish
 * the ParentModel and JunjoBango values across a built or copied tree. The walkers skip
 * ParentModel, because following it would climb back up and walk the same nodes again.
 */
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace lanvaRen.Validator.XmlControl.XmlData.Model
{
    /// <summary>
    /// Base for every node in the submission model tree. Nodes are linked through ParentModel, and
    /// the walkers below find children by reading each public property through reflection.
    /// A deep copy of any node also copies its parents up to the submission unit, so that type is
    /// known to the serializer.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.KnownType(typeof(DTO.SubmissionUnitXmlDto))]
    public abstract class ModelBase
    {
        #region メンバー変数
        /// <summary>
        /// 作成時刻を保持する
        /// </summary>
        protected DateTime? _createJikoku = null;

        /// <summary>
        /// 作成したユーザーIDを保持する
        /// </summary>
        protected string _createUserId = null;

        /// <summary>
        /// ダミー情報かどうか
        /// </summary>
        protected bool _isDummy = false;
        #endregion

        #region 定数
        /// <summary>
        /// 返信情報を表示する際のセパレータ
        /// </summary>
        protected const string SUPPLEMENTARY_INFO_SEPARATOR = " ";

        /// <summary>
        /// 返信情報の項目名とデータ
        /// </summary>
        protected const string SUPPLEMENTARY_INFO_FORMAT = "{0}:{1}";

        /// <summary>
        /// ACK順序番号フォーマット
        /// </summary>
        protected const string ACKJUNJO_FORMAT = "{0}{1}";

        /// <summary>
        /// ACK順序番号デフォルト
        /// </summary>
        protected const string ACKJUNJO_DEFAULT= "0000";

        /// <summary>
        /// E2bエラー説明表示用情報 繰り返し定数：MAX
        /// </summary>
        protected const int KURIKAESHI_MAX = 99;

        /// <summary>
        /// E2bエラー説明表示用情報 繰り返し定数：None
        /// </summary>
        public const int KURIKAESHI_NONE_VALUE = 0;
        #endregion

        #region メンバー変数.
        /// <summary>
        /// 自インスタンスを保持しているモデルを保持する
        /// </summary>
        protected ModelBase _parentModel = null;

        /// <summary>
        /// 順序番号を保持する
        /// </summary>
        protected int _junjoBango = 0;
        #endregion

        #region 抽象メソッド・仮想メソッド

        /// <summary>
        /// 添え字の再設定を行います.
        /// </summary>
        public abstract void ResetIndex();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// <param name="parentModel">自インスタンスを保持しているモデル</param>
        /// <param name="junjoBango">順序番号</param>
        /// </summary>
        public ModelBase(ModelBase parentModel, int junjoBango)
        {
            // The parent and order number are stored as given; a null parent is accepted, as at
            // the tree root.
            this._parentModel = parentModel;
            this._junjoBango = junjoBango;
            // All four subscripts start at 0. The DTO ResetIndex overrides write 1-based
            // positions, so a subscript left at 0 has not been assigned by a ResetIndex call.
            this.IIndex = 0;
            this.JIndex = 0;
            this.KIndex = 0;
            this.LIndex = 0;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// プロパティ:ダミー情報かどうか
        /// </summary>
        public bool IsDummy
        {
            get { return _isDummy; }
            set { _isDummy = value; }
        }

        /// <summary>
        ///  プロパティ：親モデル
        /// </summary>
        public ModelBase ParentModel
        {
            get { return this._parentModel; }
            set { this._parentModel = value; }
        }

        /// <summary>
        ///  プロパティ：順序番号.
        /// </summary>
        public int JunjoBango
        {
            get { return this._junjoBango; }
            set { this._junjoBango = value; }
        }

        /// <summary>
        ///  ACK順序番号.
        /// </summary>
        /// <param name="kijunData">基準データ</param>
        public virtual string GetAckJunjoBango(BaseDataTemplate kijunData)
        {
            // The base always returns "0000" whatever kijunData holds; a derived type must
            // override this to produce any other ACK order number.
            return ACKJUNJO_DEFAULT;
        }

        #region 添え字プロパティ.
        /// <summary>
        /// プロパティ：添え字:i
        /// </summary>
        public int IIndex { get; set; }

        /// <summary>
        /// プロパティ：添え字:j
        /// </summary>
        public int JIndex { get; set; }

        /// <summary>
        /// プロパティ：添え字:k
        /// </summary>
        public int KIndex { get; set; }

        /// <summary>
        /// プロパティ：添え字:l
        /// </summary>
        public int LIndex { get; set; }
        #endregion
        #endregion

        #region メソッド

        /// <summary>
        ///  プロパティ値取得
        /// </summary>
        /// <returns></returns>
        public IEnumerable<BaseDataTemplate> GetItems()
        {
            // The walk is depth-first. Each template property is yielded at once, each ModelBase
            // inside a list is walked recursively, and each ModelBase held directly in a property
            // is walked recursively. A null property matches none of the is tests and is skipped.
            // The order follows GetProperties, which .NET does not guarantee to match declaration
            // order. For example, an ApplicationDto yields its four templates, then each
            // reference's ReferencedApplicationId together with its reasons' two codes.
            foreach (var property in this.GetType().GetProperties())
            {
                var value = property.GetValue(this, null);

                // データ
                if (value is BaseDataTemplate)
                {
                    yield return (BaseDataTemplate)value;
                    continue;
                }

                // リスト
                if (value is System.Collections.IList)
                {
                    // Only ModelBase elements are followed. A list of strings or of templates
                    // yields nothing here.
                    foreach (var item in (System.Collections.IList)value)
                    {
                        // モデル
                        if (item is ModelBase)
                        {
                            foreach (var ib in ((ModelBase)item).GetItems())
                            {
                                yield return ib;
                            }
                        }
                    }
                    continue;
                }

                // モデル
                if (value is ModelBase)
                {
                    // Without the ParentModel skip, the parent's walk would reach this node again
                    // and recurse without end. ReferenceEData is also excluded from the walk.
                    if (property.Name == "ParentModel" || property.Name == "ReferenceEData")
                    {
                        continue;
                    }

                    foreach (var item in ((ModelBase)value).GetItems())
                    {
                        yield return item;
                    }
                    continue;
                }
            }
        }

        /// <summary>
        ///  プロパティ値取得（子アイテムのみ）
        /// </summary>
        /// <returns></returns>
        public IEnumerable<BaseDataTemplate> GetChildItems()
        {
            // Only templates held directly in this node's properties are returned. Lists and
            // nested models are not entered.
            foreach (var property in this.GetType().GetProperties())
            {
                var value = property.GetValue(this, null);

                // データ
                if (value is BaseDataTemplate)
                {
                    yield return (BaseDataTemplate)value;
                    continue;
                }
            }
        }

        /// <summary>
        ///  メンバ変数取得
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ModelBase> GetModels()
        {
            // This is a pre-order walk: the node comes first, then each nested model is followed
            // down before the next property is read.
            yield return this;

            foreach (var property in this.GetType().GetProperties())
            {
                var value = property.GetValue(this, null);

                // リスト
                if (value is System.Collections.IList)
                {
                    foreach (var item in (System.Collections.IList)value)
                    {
                        // モデル
                        if (item is ModelBase)
                        {
                            foreach (var ib in ((ModelBase)item).GetModels())
                            {
                                yield return ib;
                            }
                        }
                    }
                    continue;
                }

                // モデル
                if (value is ModelBase)
                {
                    // The same two property names are skipped as in GetItems, for the same reason.
                    if (property.Name == "ParentModel" || property.Name == "ReferenceEData")
                    {
                        continue;
                    }

                    foreach (var item in ((ModelBase)value).GetModels())
                    {
                        yield return item;
                    }
                    continue;
                }
            }
        }

        /// <summary>
        /// 順序番号をセットする
        /// </summary>
        public void SetOrders()
        {
            // For each property: list elements that are ModelBase get 1-based order numbers, are
            // walked, then are re-parented to this node. A single nested model gets order number
            // 0, is walked, then is re-parented. A template is re-parented to this node. Null
            // properties are skipped first.
            foreach (var property in this.GetType().GetProperties())
            {
                var value = property.GetValue(this, null);

                if (value == null)
                {
                    continue;
                }

                // リスト
                if (value is System.Collections.IList)
                {
                    // The counter is per list and pre-incremented, so three models in a list get
                    // 1, 2 and 3. Elements that are not ModelBase do not advance it.
                    int i = 0;
                    foreach (var item in (System.Collections.IList)value)
                    {
                        // モデル
                        if (item is ModelBase)
                        {
                            ((ModelBase)item).JunjoBango = ++i;
                            ((ModelBase)item).SetOrders();
                            ((ModelBase)item).ParentModel = this;
                        }
                    }
                    continue;
                }

                // モデル
                if (value is ModelBase)
                {
                    // Only ParentModel is skipped here, so a model held in any other property,
                    // ReferenceEData included, is renumbered to 0 and re-parented to this node.
                    if (property.Name == "ParentModel")
                    {
                        continue;
                    }

                    ((ModelBase)value).JunjoBango = 0;
                    ((ModelBase)value).SetOrders();
                    ((ModelBase)value).ParentModel = this;
                    continue;
                }

                // 項目データ
                if (value is BaseDataTemplate)
                {
                    ((BaseDataTemplate)value).ParentModel = this;
                    continue;
                }
            }
        }
        #endregion
    }
}
