/*
 * Defines the abstract base for objects shown in a property grid. A derived type receives a
 * parameter file and a SETFile through SetPropertyData, exposes them as properties, supplies the
 * lists behind the drop-downs and produces a byte image through ToByteArray. The event lets
 * listeners learn that values were changed from code.
 */
using System;
using System.ComponentModel;
using Soldevan.StickWriter.ComponentModel;

namespace Soldevan.StickWriter.Setup
{
    /// <summary>
    /// プロパティーグリッド上に表示するクラスの変数を保持するための機能
    /// </summary>
    internal abstract class PropertyHolder : AbstractPropertyHolderBase
    {
        /// <summary>
        /// SETFileのFileName変数の上限文字数
        /// </summary>
        public static readonly int SET_FILENAME_MAXLEN = 32;

        /// <summary>
        /// プロパティ変更を通知
        /// </summary>
        public event EventHandler<EventArgs> ForcePropertyValueChanged;

        /// <summary>
        /// Does nothing when no handler is attached; otherwise each handler receives this object
        /// and a new empty EventArgs. The method is virtual, so a derived type can override how the
        /// event is raised.
        /// </summary>
        protected virtual void raiseForcePropertyValueChanged()
        {
            if (this.ForcePropertyValueChanged != null)
                this.ForcePropertyValueChanged.Invoke(this, new EventArgs());
        }
		
		public abstract SETFile SETFile
		{
			get;
		}

		public abstract AbstractParameterFile PRMFile
		{
			get;
		}
		
        /// <summary>
        /// Browsable(false) keeps this flag out of the property grid, while code can still read it.
        /// </summary>
        [Browsable(false)]
        public abstract bool IsPropertyCALVILOR { get; }

		public abstract void SetPropertyData(AbstractParameterFile prmFile, SETFile setFile);

		public abstract System.Collections.ObjectModel.ReadOnlyCollection<string> GetSckItemCollection();

		public abstract System.Collections.ObjectModel.ReadOnlyCollection<string> GetUartItemCollection();

		public abstract System.Collections.ObjectModel.ReadOnlyCollection<string> GetBootBlockEndCollection(int step);

		/// <summary>
		/// 電源電圧コレクションを取得
		/// </summary>
		/// <returns>機種が選択されている場合は電源電圧コレクション、選択されていない場合はnull</returns>
		public abstract System.Collections.ObjectModel.ReadOnlyCollection<VolTageType> GetVoltageCollection();

		/// <summary>
		/// スタンドアロンモードのコレクションを取得
		/// </summary>
		/// <returns>機種が選択されている場合はスタンドアロンモードのコレクション、選択されていない場合はnull</returns>
		public abstract System.Collections.ObjectModel.ReadOnlyCollection<StandAloneModeType> GetStandardAloneModeCollection();

		public abstract byte[] ToByteArray();

		public abstract byte GetNowSigNo();

		public abstract bool checkCustomResetTime();

		public abstract bool checkCustomWaitTime();

		public abstract FlowType GetFlowType();
    }
}
