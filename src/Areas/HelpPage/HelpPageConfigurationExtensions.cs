/*
 * Keeps one dictionary of help-page samples, keyed by media type, in the HttpConfiguration's
 * Properties. GetSamples creates it on first use and returns that same instance afterwards, and
 * SetSampleForMediaType writes into it.
 */
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Web.Http;

namespace cash_supervisores.Areas.HelpPage
{
    public static class HelpPageConfigurationExtensions
    {
        private const string SamplesKey = "HelpPage_SamplesPorMediaType";

        /// <summary>
        /// Guarda en la configuración la muestra que se presenta para el media type dado.
        /// </summary>
        public static void SetSampleForMediaType(this HttpConfiguration config, object sample, MediaTypeHeaderValue mediaType)
        {
            // Assigning through the indexer replaces any sample already stored for an equal media
            // type.
            config.GetSamples()[mediaType] = sample;
        }

        public static IDictionary<MediaTypeHeaderValue, object> GetSamples(this HttpConfiguration config)
        {
            return (IDictionary<MediaTypeHeaderValue, object>)config.Properties.GetOrAdd(SamplesKey, k => new Dictionary<MediaTypeHeaderValue, object>());
        }
    }
}
