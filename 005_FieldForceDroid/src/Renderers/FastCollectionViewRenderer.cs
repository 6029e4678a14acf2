/*
 * Gives the CollectionView renderer its own adapter, AdapterWorkaround, which changes how
 * templated item holders are recycled and rebound. For a TemplatedItemViewHolder, recycling is
 * skipped entirely, so the holder keeps its view. Before such a holder is bound to a position, its
 * view is removed as a logical child of the items view, and then the base binding runs.
 */
using System;
using Android.Content;
using Android.Database;
using Android.Graphics;
using AndroidX.RecyclerView.Widget;
using Java.Lang;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using FieldForce.Core;

namespace FieldForce.Droid.Renderers
{
	public class CollectionViewRenderer : GroupableItemsViewRenderer<GroupableItemsView, GroupableItemsViewAdapter<GroupableItemsView, IGroupableItemsViewSource>, IGroupableItemsViewSource>
    {
		public CollectionViewRenderer(Context context) : base(context)
		{
		}

		protected override GroupableItemsViewAdapter<GroupableItemsView, IGroupableItemsViewSource> CreateAdapter() => new AdapterWorkaround(ItemsView);
	}

	public class AdapterWorkaround : GroupableItemsViewAdapter<GroupableItemsView, IGroupableItemsViewSource>
	{
		public AdapterWorkaround(GroupableItemsView groupableItemsView,
			  Func<View, Context, ItemContentView> createView = null)
			: base(groupableItemsView, createView)
		{
		}

		public override void OnViewRecycled(Java.Lang.Object holder)
		{
			// The early return applies only to templated holders; every other holder type still
			// goes through the base recycle step.
			if (holder is TemplatedItemViewHolder viewHolder)
				return;

			base.OnViewRecycled(holder);
		}

		public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
		{
			// Removal happens before the base bind, so the view is detached from the items view's
			// logical children before it is bound again.
			if (holder is TemplatedItemViewHolder viewHolder)
				ItemsView.RemoveLogicalChild(viewHolder.View);

			base.OnBindViewHolder(holder, position);
		}
	}
}
