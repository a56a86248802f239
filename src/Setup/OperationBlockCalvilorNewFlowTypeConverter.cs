/*
 * One converter serves both the Start and End properties and tells them apart by the property
 * name. An OperationMode is asked directly, and any other instance is cast to
 * OperationModeCalvilorNewFlow.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// OperationModeCalvilorNewFlow / OperationMode の Start・End 用のタイプコンバーター
	/// </summary>
	class OperationBlockCalvilorNewFlowTypeConverter : AbstractBlockListTypeConverter
	{
		/// <summary>ブロックの一覧("NNN:XXXXXX")</summary>
		protected override ReadOnlyCollection<String> GetBlockCollection(ITypeDescriptorContext context)
		{
			// Only the exact name "Start" gives the start list; every other property name gets the
			// end list. Both lists use step 1.
			bool isStart = context.PropertyDescriptor.Name == "Start";

			if (context.Instance is OperationMode)
			{
				OperationMode operationMode = (OperationMode)context.Instance;
				return isStart ? operationMode.GetStartBlockCollection(1) : operationMode.GetEndBlockCollection(1);
			}

			OperationModeCalvilorNewFlow newFlowOperationMode = (OperationModeCalvilorNewFlow)context.Instance;
			return isStart ? newFlowOperationMode.GetStartBlockCollection(1) : newFlowOperationMode.GetEndBlockCollection(1);
		}
	}
}
