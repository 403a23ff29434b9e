/*
 * Stores a word-search puzzle: a letter grid and the hidden words with their solved flags.
 * getNextHint picks the first unsolved word, and getLocation scans for cells that hold its first
 * letter. From each such cell it tries diagonal, then horizontal, then vertical runs. The answer
 * is the (row, column) of each letter from the first onward, or null if nothing matches.
 */
using UnityEngine;

public class WordGrid {
	/// <summary>
	/// These are the scan limits, so the grid passed in must be at least 10 by 10 or indexing
	/// throws.
	/// </summary>
	private int ROWS = 10;
	private int COLS = 10;
	public struct SearchWord {
		public string word;
		public bool solved;

		public SearchWord(string w, bool s) {
			word = w;
			solved = s;
		}
	}
	private SearchWord[] words;
	public string[,] grid;
	public string levelName;

	public WordGrid(SearchWord[] w, string[,] g) {
		words = w;
		grid = g;
		levelName = "Dirt";
	}

	public WordGrid(SearchWord[] w, string[,] g, string level) {
		words = w;
		grid = g;
		levelName = level;
	}

	public SearchWord[] getWords() {
		return words;
	}

	public string[,] getGrid() {
		return grid;
	}

	public void ResetGrid() {
		// Clears the flags in place, so anyone else holding the array passed to the constructor
		// sees the change.
		for (int i = 0; i < words.Length; i++) {
			words[i].solved = false;
		}
	}

	/// <summary>
	/// Returns null once every word is solved, or when the first unsolved word cannot be found in
	/// the grid.
	/// </summary>
	public Vector2[] getNextHint() {
		for (int i = 0; i < words.Length; i++) {
			if (!words[i].solved) {
				return getLocation(words[i].word);
			}
		}
		return null;
	}

	public Vector2[] getLocation(string target) {
		Vector2[] res = null;
		for (int r = 0; r < ROWS; r++) {
			for (int c = 0; c < COLS; c++) {
				// Cells are compared as one-character strings, and an empty target throws here.
				if (grid[r,c].Equals(target.Substring(0,1)) ) {
					res = FindDiagonal(target, r, c);
					
					if (res == null) {
						res = FindHorizontal(target, r, c);
					}
					
					if (res == null)
						res = FindVertical(target, r, c);
					// The first starting cell in row-major order that gives any match wins.
					if (res != null) return res;
				}
			}
		}
		return null;
	}
	
	private Vector2[] FindVertical(string target, int x, int y) {
		Vector2[] res = new Vector2[target.Length];
		// Tries reading upward first, so the word must fit above row x. For example, a 3-letter
		// word starting at row 1 fails the check 1 - 2 >= 0, so only the downward read is tried.
		if (x - (target.Length-1) >= 0) {
			for (int i = 0; i < target.Length; i++) {
				if (target.Substring(i,1).Equals(grid[x-i,y]))
					res[i] = new Vector2(x-i, y);
				else
					break;
				if (i == target.Length - 1) {
					return res;
				}
			}
		}
		if (x + (target.Length-1) < ROWS) {
			for (int i = 0; i < target.Length; i++) {
				if (target.Substring(i,1).Equals(grid[x+i,y]))
					res[i] = new Vector2(x+i, y);
				else
					break;
				if (i == target.Length - 1) {
					return res;
				}
			}
		}
		return null;
	}

	private Vector2[] FindHorizontal(string target, int x, int y) {
		Vector2[] res = new Vector2[target.Length];
		// Reads leftward along row x first, then rightward; the same res array is reused and
		// overwritten.
		if (y - (target.Length-1) >= 0) {
			for (int i = 0; i < target.Length; i++) {
				if (target.Substring(i,1).Equals(grid[x,y-i]))
					res[i] = new Vector2(x, y-i);
				else
					break;
				if (i == target.Length - 1) {
					return res;
				}
			}
		}
		if (y + (target.Length-1) < COLS) {
			for (int i = 0; i < target.Length; i++) {
				if (target.Substring(i,1).Equals(grid[x,y+i]))
					res[i] = new Vector2(x, y+i);
				else
					break;
				if (i == target.Length - 1) {
					return res;
				}
			}
		}
		return null;
	}

	private Vector2[] FindDiagonal(string target, int x, int y) {
		Vector2[] res = new Vector2[target.Length];
		// Tries the four diagonals in turn (up-left, up-right, down-left, down-right), each behind
		// its own range check.
		if (x - (target.Length-1) >= 0 && y - (target.Length-1) >= 0) {
			for (int i = 0; i < target.Length; i++) {
				if (target.Substring(i,1).Equals(grid[x-i,y-i]))
					res[i] = new Vector2(x-i, y-i);
				else
					break;
				if (i == target.Length - 1) {
					return res;
				}
			}
		}
		if (y + (target.Length -1) < ROWS && x - (target.Length - 1) >= 0) {
			for (int i = 0; i < target.Length; i++) {
				if (target.Substring(i,1).Equals(grid[x-i,y+i]))
					res[i] = new Vector2(x-i,y+i);
				else
					break;
				if (i == target.Length - 1) {
					return res;
				}
			}
		}
		if (x + (target.Length - 1) < COLS && y - (target.Length - 1) >= 0) {
			for (int i = 0; i < target.Length; i++) {
				if (target.Substring(i,1).Equals(grid[x+i,y-i]))
					res[i] = new Vector2(x+i,y-i);
				else
					break;
				if (i == target.Length - 1) {
					return res;
				}
			}
		}
		if (x + (target.Length - 1) < COLS && y + (target.Length-1) < ROWS) {
			for (int i = 0; i < target.Length; i++) {
				if (target.Substring(i,1).Equals(grid[x+i,y+i]))
					res[i] = new Vector2(x+i,y+i);
				else
					break;
				if (i == target.Length - 1) {
					return res;
				}
			}
		}
		return null;
	}
}
