/*
 * Fills one leaderboard row with a score's rank, player name and score value. The panel colour
 * alternates by rank, and the text colour marks the current player's row.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;
using UnityEngine.Events;
using UnityEngine.UI;
using frame8.Logic.Misc.Other.Extensions;
using TMPro;

namespace GarleLin
{
    public class LeaderboardItem : MonoBehaviour
    {
        #region Configuration
        
        [SerializeField]
        public TextMeshProUGUI rankText;
        [SerializeField]
        public TextMeshProUGUI nameText;
        [SerializeField]
        public TextMeshProUGUI scoreText;
        [SerializeField]
        public Image panelImage;
        [SerializeField]
        private Color oddPanelColor;
        [SerializeField]
        private Color evenPanelColor;
        [SerializeField]
        private Color mineTextColor;
        [SerializeField]
        private Color otherTextColor;

        #endregion

        #region UI Functions
        
        public void Repaint(GPScore score, bool isMine)
        {
            // Odd ranks take evenPanelColor and even ranks take oddPanelColor. Rank 3 gives 3 % 2
            // = 1, so it gets evenPanelColor; rank 4 gets oddPanelColor.
            panelImage.color = score.Rank % 2 != 0 ? evenPanelColor : oddPanelColor;
            rankText.SetText(score.Rank.ToString());
            nameText.SetText(score.Player.name);
            scoreText.SetText(score.LongScore.ToString());
            // All three texts share one colour, chosen by whether the caller judged this score to
            // be the player's own.
            rankText.color = isMine ? mineTextColor : otherTextColor;
            nameText.color = isMine ? mineTextColor : otherTextColor;
            scoreText.color = isMine ? mineTextColor : otherTextColor;
        }

        #endregion
    }
}
