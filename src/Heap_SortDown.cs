public partial class Heap <T> where T : IHeapItem<T> {
	/// <summary>
	/// Moves the item down while a child should come out before it, the larger child first.
	/// </summary>
	void SortDown (T item) {
		while (true) {
			int childIndexLeft = item.heapIndex * 2 + 1;
			int childIndexRight = item.heapIndex * 2 + 2;
			if (childIndexLeft >= currentItemCount) {
				return;
			}
			int swapIndex = childIndexLeft;
			if (childIndexRight < currentItemCount && items[childIndexLeft].CompareTo (items[childIndexRight]) < 0) {
				swapIndex = childIndexRight;
			}
			if (item.CompareTo (items[swapIndex]) < 0) {
				Swap (item, items[swapIndex]);
			}
			else {
				return;
			}
		}
	}
}
