/// <summary>
/// Implements an array-backed binary heap for items that record their own array index, so
/// membership checks and priority updates need no search.
/// </summary>
public interface IHeapItem <T> : System.IComparable <T> {
	int heapIndex {
		get;
		set;
	}
}

public partial class Heap <T> where T : IHeapItem<T> {
	T[] items;
	int currentItemCount;

	public Heap (int maxHeapSize) {
		items = new T[maxHeapSize];
	}

	public void Add (T item) {
		item.heapIndex = currentItemCount;
		items[currentItemCount] = item;
		SortUp (item);
		currentItemCount++;
	}

	public T RemoveFirst () {
		T firstItem = items[0];
		// Count must be above zero here; the last item moves into the root slot before sifting
		// down.
		currentItemCount--;
		items[0] = items[currentItemCount];
		items[0].heapIndex = 0;
		SortDown (items[0]);
		return firstItem;
	}
	
	public bool Contains (T item) {
		return object.Equals (items[item.heapIndex], item);
	}
	
	public void UpdateItem (T item) {
		SortUp (item);
	}
	
	public int Count {
		get {
			return currentItemCount;
		}
	}

	void SortUp (T item) {
		// Parent of index i is (i-1)/2, so 5 gives 2; for the root, (0-1)/2 truncates to 0 and the
		// item is compared with itself.
		int parentIndex = (item.heapIndex-1)/2;
		
		while (true) {
			T parentItem = items[parentIndex];
			// An item moves up while CompareTo ranks it above its parent.
			if (item.CompareTo (parentItem) > 0) {
				Swap (item, parentItem);
			}
			else {
				break;
			}
		
			parentIndex = (item.heapIndex-1)/2;
		}
	}
	
	void Swap (T itemA, T itemB) {
		items[itemA.heapIndex] = itemB;
		items[itemB.heapIndex] = itemA;
		int itemAIndex = itemA.heapIndex;
		itemA.heapIndex = itemB.heapIndex;
		itemB.heapIndex = itemAIndex;
	}
}
