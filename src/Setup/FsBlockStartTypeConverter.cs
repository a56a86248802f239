/*
 * Chooses the start-block list by the type of the edited object. A flash shield window gives its
 * start address list. Any other instance is treated as an FSBlock and asked for its start blocks
 * with step 1.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// FSBlock.Start / FlashShieldWindow.StartAddressText 用のタイプコンバーター
	/// </summary>
	class FsBlockStartTypeConverter : AbstractBlockListTypeConverter
	{
		/// <summary>ブロックの一覧("NNN:XXXXXX")</summary>
		protected override ReadOnlyCollection<String> GetBlockCollection(ITypeDescriptorContext context)
		{
			if (context.Instance is FlashShieldWindow)
			{
				return ((FlashShieldWindow)context.Instance).GetStartAddressCollection();
			}
			return ((FSBlock)context.Instance).GetStartBlockCollection(1);
		}
	}
}
