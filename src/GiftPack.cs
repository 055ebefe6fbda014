// The project's GiftPack interface (missing from the tree): what the recharge welfare packs share.
public interface GiftPack
{
	int ID { get; }
	int GiftId { get; }
	string Name { get; }
	bool IsOpen { get; }
	bool Event { get; }
	string StartTime { get; }
	string EndTime { get; }
	void Refresh();
}
