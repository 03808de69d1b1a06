/*
 * Holds the single payload a handler returns. Each With method replaces Data, so only the last
 * call counts. The object and list variants return the stored empty container so it can be filled
 * in place.
 */
using System;
using WELTERIA.Core;

namespace WELTERIA.Client.VFP
{
    internal class VfpMessageResponse : IVfpMessasgeResponse
    {
        private readonly MessageResponse _response;

        internal object Data { get; private set; }

        public IVfpMessageHeaders Headers { get; }

        public VfpMessageResponse(MessageResponse response)
        {
            _response = response;
            Headers = new VfpMessageHeader(_response.Headers);
        }

        public IVfpObjectWriter WithMappedEntity(object[] entityValues, IVfpEntityMapper entityMapper) =>
            (IVfpObjectWriter)(Data = entityMapper.MapToObj(entityValues));

        /// <summary>
        /// Builds a new mapper on each call, parsing the field structure again; WithMappedEntity
        /// reuses a mapper the caller already has.
        /// </summary>
        public IVfpObjectWriter WithEntity(object[] entityValues, object[,] fieldStructure) =>
            WithMappedEntity(entityValues, new VfpEntityMapper(fieldStructure));

        public IVfpObjectWriter WithObject() =>
            (VfpObject)(Data = new VfpObject());

        public IVfpListWriter WithList() =>
            (VfpList)(Data = new VfpList());

        /// <summary>
        /// Convert rules apply: a null value becomes an empty string, 0 or false respectively.
        /// </summary>
        public void WithString(object value) =>
            Data = Convert.ToString(value);

        public void WithNumber(object value) =>
            Data = Convert.ToDecimal(value);

        public void WithBoolean(object value) =>
            Data = Convert.ToBoolean(value);
    }
}
