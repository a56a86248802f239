/*
 * Chooses the end-block list by the type of the edited object. A flash shield window gives its end
 * address list. Any other instance is treated as an FSBlock and asked for its end blocks with step
 * 1.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// FSBlock.End / FlashShieldWindow.EndAddressText 用のタイプコンバーター
	/// </summary>
	class FsBlockEndTypeConverter : AbstractBlockListTypeConverter
	{
		/// <summary>ブロックの一覧("NNN:XXXXXX")</summary>
		protected override ReadOnlyCollection<String> GetBlockCollection(ITypeDescriptorContext context)
		{
			if (context.Instance is FlashShieldWindow)
			{
				return ((FlashShieldWindow)context.Instance).GetEndAddressCollection();
			}
			return ((FSBlock)context.Instance).GetEndBlockCollection(1);
		}
	}
}
