using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    /// <summary>
    /// Color mode for captured images.
    /// </summary>
    public enum ColorTypes
    {
        bw,
        color,
        grayscale
    }

    /// <summary>
    /// Settings passed to the camera capture app.
    /// </summary>
    [DataContract]
    public class VellabexImageCaptureConfigurationViewModel : VellabexExternalAppConfigurationViewModel
    {
        /// <summary>
        /// The two maximum resolutions are in the same units as the device camera. A value of zero
        /// means it was never set.
        /// </summary>
        [DataMember]
        public DeviceOrientation DeviceOrientation { get; set; }

        /// <summary>
        /// Texto que aparece no topo do app
        /// </summary>
        [DataMember]
        public string HelpText { get; set; }

        /// <summary>
        /// Define se captura deve implementar ou não foco na captura da imagem
        /// </summary>
        [DataMember]
        public bool AutoFocus { get; set; }

        /// <summary>
        /// Define se captura deve implementar ou não flash no dispositivo
        /// </summary>
        [DataMember]
        public bool Flash { get; set; }

        /// <summary>
        /// Define se captura deve tratar a imagem com bw ou colorida
        /// </summary>
        [DataMember]
        public ColorTypes Color { get; set; }

        /// <summary>
        /// Enviado para aplicacao a altura máxima de resolução da imagem para ser capturada.
        /// </summary>
        [DataMember]
        public int MaxHeightResolution { get; set; }

        /// <summary>
        /// Enviado para aplicação a largura maxima de resolucao da imagem para ser capturada.
        /// </summary>
        [DataMember]
        public int MaxWidthResolution { get; set; }
        public VellabexImageCaptureConfigurationViewModel()
        {
            // Only HelpText gets a default here. The flags and sizes keep their type defaults:
            // false, zero and the first ColorTypes value, bw.
            HelpText = string.Empty;
        }
    }
}
