/*
 * Wraps three HTTP query services of the IUC system on top of the OAuth2 client base. Each public
 * method copies its arguments into a parameter collection and hands it to the inherited Excute
 * together with an empty header collection. Excute adds an Authorization header unless the
 * configured grant type is Implicit, then builds and sends the request. The two token endpoints
 * throw on access, so any token request through the base class fails here.
 */
using System;
using OBDAVIK.OpenApiUty.Auth;
using OBDAVIK.OpenApiUty.Http;
using OBDAVIK.OpenApiUty.Configuration;
using Newtonsoft.Json.Linq;
using OBDAVIK.OpenApiUty.Extensions;
using OBDAVIK.OpenApiUty.Type;
using System.Collections.Specialized;

namespace OBDAVIK.OpenApiUty.Client
{
    public class IUCApi : OAuth2Client
    {
        #region Constructors

        public IUCApi(IRequestFactory factory,IClientConfiguration configuration):base(factory, configuration)
        {

        }

        #endregion
        #region Properties

        private IAuth _auth;

        public override IAuth AuthProvider => _auth;

        public override string Name => "IUC";

        protected override Endpoint AuthCodeServiceEndpoint => throw new System.NotImplementedException("please don't use authentication!");

        protected override Endpoint AccessTokenServiceEndpoint => throw new System.NotImplementedException("please don't use authentication!");

        #endregion

        #region Services

        /// <summary>
        /// Built afresh on each access, so it always uses the current Configuration.Domain.
        /// </summary>
        private Endpoint Iuchttpservice_servicesAllcompanyGetEndpoint => new Endpoint(this.Configuration.Domain,"/httpService/services/allcompany");

        /// <summary>
        /// 企业分类查询
        /// 
        /// </summary>
        /// <param name="compbusinType">
        /// 企业分类
        /// 2：境内分支机构
        /// 
        /// </param>
        /// <param name="requestNum">请求条数</param>
        /// <param name="positionStr">定位串</param>
        public IResponse IuchttpserviceServicesAllcompanyGet(string compbusinType,int requestNum,string positionStr)
        {
            var parameters = new NameValueCollection();
            // compbusinType must not be null, since ToString is called on it. Documented value: 2
            // selects domestic branch organisations.
            parameters.Add("compbusinType",compbusinType.ToString());
            // requestNum and positionStr act as page size and position cursor for paging through
            // the result.
            parameters.Add("requestNum",requestNum.ToString());
            parameters.Add("positionStr",positionStr);

            return Excute(Iuchttpservice_servicesAllcompanyGetEndpoint,new NameValueCollection(),parameters,OBDAVIK.OpenApiUty.Type.Method.GET);
        }
        private Endpoint Iuchttpservice_servicesAuth_joinsys_qryEndpoint => new Endpoint(this.Configuration.Domain,"/httpService/services/auth_joinsys_qry");

        /// <summary>
        /// 授权点接入系统信息查询
        /// 
        /// </summary>
        /// <param name="requestNum">请求条数</param>
        /// <param name="positionStr">定位串</param>
        public IResponse IuchttpserviceServicesAuthjoinsysQry(int requestNum,string positionStr)
        {
            var parameters = new NameValueCollection();
            parameters.Add("requestNum",requestNum.ToString());
            parameters.Add("positionStr",positionStr);

            return Excute(Iuchttpservice_servicesAuth_joinsys_qryEndpoint,new NameValueCollection(),parameters,OBDAVIK.OpenApiUty.Type.Method.GET);
        }
        private Endpoint Iuchttpservice_servicesAuth_trustsys_qryEndpoint => new Endpoint(this.Configuration.Domain,"/httpService/services/auth_trustsys_qry");

        /// <summary>
        /// 授权点授信系统信息查询
        /// 
        /// </summary>
        /// <param name="sendercompId">授权机构标识</param>
        /// <param name="businsysNo">授信系统ID</param>
        /// <param name="requestNum">请求条数</param>
        /// <param name="positionStr">定位串</param>
        public IResponse IuchttpserviceServicesAuthtrustsysQry(string sendercompId,int businsysNo,int requestNum,string positionStr)
        {
            var parameters = new NameValueCollection();
            // The wire key is the hyphenated "sender-comp-id", not the C# parameter name. Keep
            // this spelling when editing.
            parameters.Add("sender-comp-id",sendercompId.ToString());
            parameters.Add("businsysNo",businsysNo.ToString());
            parameters.Add("requestNum",requestNum.ToString());
            parameters.Add("positionStr",positionStr);

            // Unlike the two queries above, this service is called with POST. The same parameter
            // collection is passed, and where it is placed is left to the request object.
            return Excute(Iuchttpservice_servicesAuth_trustsys_qryEndpoint,new NameValueCollection(),parameters,OBDAVIK.OpenApiUty.Type.Method.POST);
        }

        #endregion
    }
}
