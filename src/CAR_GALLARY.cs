/// <summary>
/// The action of one gallery button: next or previous level, buy, select, or back.
/// </summary>
public enum CAR_GALLARY {
	CAR_NEXT,
	CAR_PREV,
	CAR_BUY,
	CAR_SELECT,
	CAR_Back
}
