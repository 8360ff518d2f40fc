namespace Game.Common {
	public class GameState {
		// The player's score.
		public int score;

		// Reset player state.
		public void Reset() {
			score = 0;
		}
		public void GameOver() {
		}
	}
}
