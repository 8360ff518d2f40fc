namespace Game.Common {
	public class GameState {
		// The players score.
		public int score;

		// Reset playerr state.
		public void Reset() {
			score = 0;
		}
		public void GameOver() {
		}
	}
}
