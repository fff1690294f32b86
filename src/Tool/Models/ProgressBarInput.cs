using System.Collections.Generic;
using System.ComponentModel;

namespace lanvaRen.Tool.Models
{
    /// <summary>
    /// プログレスバー入力
    /// </summary>
    public class ProgressBarInput
    {
        /// <summary>
        /// バックグラウンドワーカー
        /// </summary>
        public BackgroundWorker BackgroundWorker { get; set; }

        /// <summary>
        /// プログレスバー用のパラメータ
        /// </summary>
        public List<string> Parameter { get; set; } = new List<string>();

        /// <summary>
        /// プログレスバー入力の構築
        /// </summary>
        /// <param name="worker">バックグラウンドワーカー</param>
        /// <param name="parameter">プログレスバー用のパラメータ</param>
        public ProgressBarInput(BackgroundWorker worker, List<string> parameter)
        {
            // The worker is passed so the work method can call ReportProgress and poll
            // CancellationPending. The given list replaces the default, so null leaves Parameter
            // null.
            this.BackgroundWorker = worker;
            this.Parameter = parameter;
        }
    }
}
