public enum GameStatus {
	BeforeGame,
	InGame,
	AfterGame
}
