/*
 * Static helpers for ASP.NET pages, many of them working on HttpContext.Current: browser
 * detection, URL and query parsing, color and font-size conversion, remote and local page reading,
 * and a cookie layer. The cookie setters check CanCookie and, when it is false, keep values in the
 * session under "Cookie-"+name or "Cookie-"+name+"-"+subkey. The getters read those session keys
 * back after looking in the request's cookies. Get, Post and GetLocalPage report failure by
 * returning "Error:" plus the exception message instead of throwing, and GetWebImage returns null.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Drawing;
using System.Net;
using System.Web;
using System.Collections.Specialized;
using System.Web.UI.WebControls;

namespace Norsalia.Utils
{
	/// <summary>
	/// Norsalia公用函数
	/// </summary>
	public class HttpHelper
	{
		/// <summary>
		/// The private constructor keeps the class from being instantiated; every member is static.
		/// </summary>
		private HttpHelper() {}

		/// <summary>
		/// 指示当前游览器是否对对象可用。
		/// </summary>
		/// <param name="ClassId"></param>
		/// <returns></returns>
		public static bool CheckObjectSupported(string ClassId)	
		{
			try
			{ 
				// Server.CreateObject builds the COM object on the server from its ProgID, and the
				// object is then dropped. Any exception makes the result false.
				HttpContext.Current.Server.CreateObject(ClassId);
				return true;
			}
			catch
			{
				return false;
			}

		
		}

		#region 色彩转换

		/// <summary>
		/// 把System.Color转成'#'开头的Html颜色字符串。
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public static string ColorToHexString(System.Drawing.Color c)
		{
			string colorString="" ;
			// Convert.ToString in base 16 gives unpadded lowercase digits, so a channel below 16
			// gets a leading zero. R=255, G=10, B=0 gives "#ff0a00".
			string r = Convert.ToString(c.R,    16) ;
			if(r.Length<2) r="0"+r;
			string g = Convert.ToString(c.G,  16) ;
			if(g.Length<2) g="0"+g;
			string b = Convert.ToString(c.B,  16) ;
			if(b.Length<2) b="0"+b;
			colorString     = "#" + r + g + b ;
			return colorString;
		}

		public static string ColorToHexString(string color)
		{
			// Any string not starting with '#' goes through ColorTranslator.FromHtml, so "Red"
			// comes back as "#ff0000".
			if(color[0]=='#') return color ;
			else return ColorToHexString(ColorTranslator.FromHtml(color)) ;
		}
	
		#endregion

		public static string ConvertToHtmlFontSize(System.Web.UI.WebControls.FontUnit fu)
		{
			// FontSize values above Larger (3) are the named sizes XXSmall (4) through XXLarge
			// (10), so subtracting 3 yields HTML sizes 1 to 7; Medium gives "4".
			if((int)fu.Type>3)
			{
				return ((int)fu.Type-3).ToString();
			}
			else if(fu.Type==FontSize.AsUnit &&  fu.Unit.Type==UnitType.Point)
			{
				// Upper bounds of 8, 10, 12, 14, 18 and 24 points map to sizes 1 to 6, so 11pt
				// gives "3" and anything above 24pt gives "7". Other units and NotSet, Smaller or
				// Larger return null.
				if(fu.Unit.Value<=8)
				{
					return "1";
				}
				else if( fu.Unit.Value<=10)
				{
					return "2";
				}
				else if( fu.Unit.Value<=12)
				{
					return "3";
				}
				else if( fu.Unit.Value<=14)
				{
					return "4";
				}
				else if( fu.Unit.Value<=18)
				{
					return "5";
				}
				else if( fu.Unit.Value<=24)
				{
					return "6";
				}
				else
				{
					return "7";
				}
			}

			return null;
		}

		#region Methods about Cookie
		public static void DeleteCookie(string name)
		{
			if(CanCookie)
			{
				HttpCookie cookie = new HttpCookie(name);
				// A past expiry makes the browser drop the cookie.
				cookie.Expires = DateTime.Now.AddDays(-1);
				HttpContext.Current.Response.Cookies.Add(cookie);
			}
			else
			{
				HttpContext.Current.Session.Remove("Cookie-"+name);
			}
		}
	

		#endregion

		/// <summary>
		/// 浏览器的种类。
		/// </summary>
		/// <param name="oRequest"></param>
		/// <returns></returns>
		public static ClientBrowserType DetermineBrowser(HttpRequest oRequest) 
		{ 
			string sAgent = oRequest.UserAgent; 
			int nMajorVersion=0;
			double	nMinorVersion=0;
			// If reading the versions throws, both stay 0, which sends an IE agent to DownLevel
			// and a Gecko agent to Netscape7.
			try
			{
				nMajorVersion = oRequest.Browser.MajorVersion;
				nMinorVersion = oRequest.Browser.MinorVersion;
			}
			catch
			{
			}
			// The agent tests run in order and the first hit wins. An agent containing "MSIE"
			// never reaches the Opera test, one with both "Safari" and "Gecko" is reported as
			// Netscape5, and IE below version 4 falls through to DownLevel.
			if (sAgent.IndexOf("MSIE") >= 0) 
			{ 
				// This is Microsoft IE.
				switch(nMajorVersion) 
				{ 
					case 4:  
						return ClientBrowserType.MSIE4;
					case 5 : 
						if (nMinorVersion >= 5.0) 
						{ 
							return ClientBrowserType.MSIE55; 
						} 
						else 
						{ 
							return ClientBrowserType.MSIE5; 
						}
					default :
						if (nMajorVersion >= 6) 
						{ 
							return ClientBrowserType.MSIE6; 
						}
						break;
				}
			}
			    
			else if (sAgent.IndexOf("Opera") >= 0 && nMajorVersion >= 7) 
			{ 
				return ClientBrowserType.Opera7;   
			} 
			    
			else if (sAgent.IndexOf("Safari") >= 0) 
			{ 
				return ClientBrowserType.Netscape5; 
			} 
			    
			else if (sAgent.IndexOf("Gecko") >= 0) 
			{ 
				switch(nMajorVersion) 
				{ 
					case 5: return ClientBrowserType.Netscape5; 
					case 6: return ClientBrowserType.Netscape6; 
					default: return ClientBrowserType.Netscape7; 
				} 
			} 
			else if (sAgent.IndexOf("Konqueror") >= 0) 
			{ 
				return ClientBrowserType.Konqueror; 
			} 
			return ClientBrowserType.DownLevel; 

		} 


		/// <summary>
		/// 获得Html中的编码方式。
		/// </summary>
		/// <param name="sHtml"></param>
		/// <returns></returns>
		public static string EstimateEncoding(string sHtml)
		{
			string sCharset=string.Empty;
			// The first pattern takes the run of word characters and hyphens after "charset=" and
			// an optional quote, so `charset=gb2312">` gives "gb2312". The second pattern runs
			// only if that fails; it takes everything up to the last quote on that line. The
			// result is empty when neither matches.
			string pattern="charset\\s*=\\s*[\"']?(?<charset>[\\w-]+)";
			string pattern1="charset\\s*=\\s*(?<charset>.+)[\"']";
			// The capture is the charset name alone, without the quote or '>' that may follow it.
			Match match = Regex.Match(sHtml,pattern,RegexOptions.Multiline | RegexOptions.IgnoreCase);
			if(match.Success)
			{
				return match.Groups["charset"].Value;
			}

			match = Regex.Match(sHtml,pattern1,RegexOptions.Multiline | RegexOptions.IgnoreCase);
			if(match.Success)
			{
				sCharset=match.Groups["charset"].Value;
			}
			return sCharset;
		}

		/// <summary>
		/// 获得渐指定网页地址的FORM表单内容。
		/// </summary>
		/// <param name="Url"></param>
		/// <returns></returns>
		public static string Get(string Url)
		{
			// Decodes the response with Encoding.Default.
			return Get(Url,Encoding.Default);
		}

		/// <summary>
		/// 获得渐指定网页地址的FORM表单内容。
		/// </summary>
		/// <param name="Url"></param>
		/// <param name="EncodeMode"></param>
		/// <returns></returns>
		public static string Get(string Url,Encoding EncodeMode)
		{
			WebRequest	request = null;
			WebResponse	response = null;
			StreamReader readStream = null;

			// The whole response body is read as text. On any exception the caller gets "Error:"
			// plus the message as ordinary content, so it must test that prefix.
			try
			{
				// create the request Object pass in the url of the desired resource
				request  = WebRequest.Create(Url);

				// get the response object
				response = request.GetResponse();
				// the response object contains a stream that we read
				// into a StreamReader object using the given encoding


				readStream = new StreamReader(response.GetResponseStream(),EncodeMode);
				string sHtml=readStream.ReadToEnd();
				readStream.Close();
				response.Close();
				return sHtml;
			}
			catch (System.Exception e)
				// handle all errors
			{
				return "Error:"+e.Message;
			}
			finally
				// handle the clean up
			{
				request  = null;
				response = null;
			}
		}//end of get

		public static string GetCookie(string name)
		{
			HttpContext context=HttpContext.Current;
			// A request cookie wins over the session copy that SetCookie writes when cookies are
			// off; with neither, the result is "".
			if(context.Request.Cookies[name]!=null)
			{
				return context.Request.Cookies[name].Value;
			}
			else if(context.Session["Cookie-"+name]!=null)
			{
				return context.Session["Cookie-"+name].ToString();
			}
			else
			{
				return "";
			}
		}//end function


		/// <summary>
		/// 以二进制方式获得网页。
		/// </summary>
		/// <param name="PageFile"></param>
		/// <param name="encoding"></param>
		/// <returns></returns>
		public static string GetLocalPage(string PageFile,Encoding encoding)
		{
			return GetLocalPage(PageFile,encoding,false);
		}

		/// <summary>
		/// 以二进制方式获得网页。
		/// </summary>
		/// <param name="PageFile"></param>
		/// <param name="encoding"></param>
		/// <param name="IsEncodingDetectionForced"></param>
		/// <returns></returns>
		public static string GetLocalPage(string PageFile,Encoding encoding,bool IsEncodingDetectionForced)
		{
			System.IO.StreamReader oSR=null;
			string sHtml="";
			// The file is first read with the given encoding. If detection is forced and
			// EstimateEncoding finds a charset, the file is reopened and read again in that
			// charset. An unknown charset name makes GetEncoding throw, which gives "Error:" plus
			// the message, and the finally block closes the last reader.
			try
			{
				oSR=new StreamReader(PageFile,encoding);
				sHtml=oSR.ReadToEnd();
				if(IsEncodingDetectionForced)
				{
					string es =EstimateEncoding(sHtml);
					if(es!=string.Empty)
					{
						try
						{
							encoding=Encoding.GetEncoding(es);
							oSR.Close();
							oSR=new StreamReader(PageFile,encoding);
							sHtml=oSR.ReadToEnd();
							
						}
						catch(System.Exception e)
						{
							return "Error:"+e.Message;
						}
					}
				}
				return sHtml;
			}
			catch(System.Exception e)
			{
				return "Error:"+e.Message;
			}
			finally
			{
				if(oSR!=null)
				{
					oSR.Close();
				}
			}

		}

		/// <summary>
		/// 安全地获得GET的信息。
		/// </summary>
		/// <param name="Name"></param>
		/// <returns></returns>
		public static string GetQueryValue(string Name)
		{
			return GetQueryValue(Name,"");
		}

		public static string GetQueryValue(string Name,string DefaultValue)
		{
			string Obj;

			Obj=HttpContext.Current.Request.QueryString[Name];
			// A missing parameter and an empty one both give DefaultValue.
			if(Obj!=null && Obj!="")
			{
				return Obj;
			}
			else
			{
				return DefaultValue;
			}
		}

		public static string GetSlicedCookie(string nameCookie)
		{
			// The default subkey is CurrentPagePath, so one cookie holds a separate value for each
			// page.
			return GetSlicedCookie(nameCookie,CurrentPagePath);
		}

		public static string GetSlicedCookie(string nameCookie,string nameSliced)
		{
			HttpContext context=HttpContext.Current;
			HttpCookie cookie = context.Request.Cookies[nameCookie];
			// The value is a subkey read through the cookie's Values. In session mode, each cookie
			// and subkey pair has its own key.
			if(cookie!=null && cookie.Values[nameSliced]!=null)
			{
				return cookie.Values[nameSliced];
			}
			else if(context.Session["Cookie-"+nameCookie+"-"+nameSliced]!=null)
			{
				return context.Session["Cookie-"+nameCookie+"-"+nameSliced].ToString();
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// 获得一个URL的扩张名。
		/// </summary>
		/// <param name="Url"></param>
		/// <returns></returns>
		public static string GetUrlFileExtension(string Url)
		{
			// Only the last part of the path counts. Example: "/a/b.htm?x" gives slash 2, point 4 and
			// end 8, so it returns "htm". A last part with no '.' returns "".
			int end=Url.IndexOf("?");
			
			if(end<0)
			{
				end=Url.Length;
			}
			string path=Url.Substring(0,end);
			int slash=path.LastIndexOf("/");
			int point=path.LastIndexOf(".");
			
			// This also holds when the path has no '/' (slash is -1) but has a '.'; with neither,
			// both are -1 and "" results.
			if(slash<point)
			{
				return Url.Substring(point+1,end-point-1);
			}
			else
			{
				return "";
			}
		}//End function

		public static string GetUrlPath(string RootPath)
		{
			// The whole URL, scheme and host included, is lowercased, and every occurrence of the
			// lowercased RootPath is removed. With the GetUrlRoot value as RootPath, the page's
			// path is what remains before the '?' cut.
			string urlPath=HttpContext.Current.Request.Url.AbsoluteUri.ToLower().Replace(RootPath.ToLower(),"");

			int q=urlPath.IndexOf("?");
			if(q>0)
			{
				urlPath=urlPath.Substring(0,q);
			}
			return urlPath;
		}

		/// <summary>
		/// 获得根URL路径。
		/// </summary>
		/// <returns></returns>
		public static string GetUrlRoot()
		{
			HttpRequest request=HttpContext.Current.Request;
			
			string url="http://"+request.Url.Host;
			
			if(request.Url.Port!=80)
			{
				url=url+":"+request.Url.Port.ToString();
			}
			
			if(request.ApplicationPath!="/")
			{
				url=url+request.ApplicationPath+"/";
			}
			return url;
		}

		/// <summary>
		/// 得到网图片。
		/// </summary>
		/// <param name="sUrl"></param>
		/// <returns></returns>
		public static System.Drawing.Bitmap GetWebImage(string sUrl)
		{

			System.Net.WebRequest		webRequest = null;
			System.Net.WebResponse	webResponse = null;
			System.Drawing.Bitmap		bitmap=null;
			try
			{
				webRequest				= WebRequest.Create(sUrl);
				webResponse			= webRequest.GetResponse();
				// The bitmap reads its stream for as long as it lives, so it gets a copy that outlives the response.
				MemoryStream image  = new MemoryStream();
				webResponse.GetResponseStream().CopyTo(image);
				bitmap              = new System.Drawing.Bitmap(image);
				return  bitmap;
			}
				//在异常处理中返回一个空对象
			catch
			{
				// Any failure, including data that is not an image, gives null.
				return null;
			}
			finally
			{
				if(webRequest!=null)
				{
					webRequest	 = null;
				}
				if(webResponse!=null)
				{
					webResponse.Close();
					webResponse = null;
				}
			}
		}

		/// <summary>
		/// 测试Mail的合法性。
		/// </summary>
		/// <param name="MailAddress"></param>
		/// <returns></returns>
		public static bool IsValidMail(string MailAddress)
		{
			return Regex.Match(MailAddress, @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*").Success;
		}

		/// <summary>
		/// 检测网址是否有效。
		/// </summary>
		/// <param name="Url"></param>
		/// <returns></returns>
		public static bool IsValidUrl(string Url)
		{
			return  Regex.Match(Url, @"http://([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?").Success;
		}
		/// <summary>
		/// 把URL查询段落命令变成NameValueCollection。
		/// </summary>
		/// <param name="Query"></param>
		/// <returns></returns>
		public static System.Collections.Specialized.StringDictionary ParseUrlQuery(string Query)
		{
			if(Query.StartsWith("?"))
			{
				Query=Query.Substring(1);
			}
			
			// Example: "?a=1&b&a=2" gives a="1" and b="". An empty string gives one entry with an
			// empty key and value.
			string [] QueryList = Query.Split('&');
			StringDictionary QueryDictionary=new StringDictionary();
			
			string key;
			string val;
			for(int i=0; i<QueryList.Length;i++)
			{
				// Only the first '=' splits, so "a=b=c" gives key "a" with value "b=c". The first
				// occurrence of a key wins, StringDictionary treats keys case-insensitively, and
				// nothing is URL-decoded.
				int eq=QueryList[i].IndexOf("=");
				
				if(eq<0)
				{
					if(!QueryDictionary.ContainsKey(QueryList[i]))
					{
						QueryDictionary.Add(QueryList[i],"");
					}
				}
				else
				{
					key=QueryList[i].Substring(0,eq);
					if(eq==QueryList[i].Length-1)
					{
						val="";						
					}
					else
					{
						val=QueryList[i].Substring(eq+1);
					}
					if(!QueryDictionary.ContainsKey(key))
					{
						QueryDictionary.Add(key,val);
					}

				}
			}
			return QueryDictionary;
		}

		public static string Post(string Url,string Query,Encoding EncodeMode)
		{
			System.Net.WebResponse response=null;
			WebRequest		request=null;
			
			try
			{
				request	= WebRequest.Create(Url);
				request.Method="POST";
				request.ContentType ="application/x-www-form-urlencoded"; 

				if(Query !=null)
				{
					string tmp;
					StringBuilder postData=new StringBuilder();
					char []c_separ={'?','=','&'};
					int start=0;
					int i;
					// Each run between '?', '=' and '&' is URL-encoded in EncodeMode while the
					// separators are copied as they are, so "a=x y&b=2" is sent as "a=x+y&b=2".
					while(start<Query.Length && (i=Query.IndexOfAny(c_separ,start))!=-1)
					{
						tmp=Query.Substring(start,i-start);
						postData.Append(HttpUtility.UrlEncode(tmp,EncodeMode));
						postData.Append(Query.Substring(i,1));
						start=i+1;
					}
					tmp=Query.Substring(start,Query.Length-start);
					postData.Append(HttpUtility.UrlEncode(tmp,EncodeMode));
					// ContentLength is the byte count of the encoded body and must be set before
					// the request stream is opened. A null Query sends an empty body.
					byte[] data=EncodeMode.GetBytes(postData.ToString());
					request.ContentLength= data.Length; 
					Stream newStream = request.GetRequestStream(); 
					newStream.Write (data, 0, data.Length); 
					newStream.Close (); 
				}
				else
					request.ContentLength= 0; 
				response		= request.GetResponse();
				// The response is decoded with the same EncodeMode as the body.
				StreamReader read = new StreamReader(response.GetResponseStream(),EncodeMode);
				string sHtml=read.ReadToEnd();
				read.Close();
				response.Close();
				return sHtml;
			}
			catch (System.Exception e)
				// handle all errors
			{
				return "Error:"+e.Message;
			}
			finally
				// handle the clean up
			{
				response  = null;
				request = null;
			}
		}//end of post

		public static string Post(string Url,string Query)
		{
			// GB2312 is used for both the form body and the response.
			return Post(Url,Query,Encoding.GetEncoding("GB2312"));
		}

		public static void SetCookie(string name,Object value)
		{
			// CanCookie is evaluated on every call and adds its own test cookie each time. The
			// cookie stores value.ToString() with no practical expiry, while session mode stores
			// the object itself, which GetCookie turns into text.
			if(CanCookie)
			{
				HttpCookie cookie = new HttpCookie(name,value.ToString());
				cookie.Expires = DateTime.MaxValue;
				HttpContext.Current.Response.Cookies.Add(cookie);
			}
			else
			{
				HttpContext.Current.Session["Cookie-"+name]=value;
			}
		}

		public static void SetCookie(string name,Object value,DateTime expiry)
		{
			// The session fallback ignores expiry.
			if(CanCookie)
			{
				HttpCookie cookie = new HttpCookie(name,value.ToString());
				cookie.Expires = expiry;
				HttpContext.Current.Response.Cookies.Add(cookie);
			}
			else
			{
				HttpContext.Current.Session["Cookie-"+name]=value;
			}
		}

		public static void SetCookie(string name, Object value, DateTime expiry, string path,string domain,bool secure)
		{
			// Path, domain and the secure flag apply only to the cookie; the session fallback
			// keeps just the value.
			if(CanCookie)
			{
				HttpCookie cookie = new HttpCookie(name,value.ToString());
			
				cookie.Expires = expiry;
					
				cookie.Path = path;
					
				cookie.Domain = domain;
				
				cookie.Secure = secure;
				
				HttpContext.Current.Response.Cookies.Add(cookie);
			}
			else
			{
				HttpContext.Current.Session["Cookie-"+name]=value;
			}
		}

		public static void SetSlicedCookie(string nameCookie,Object value)
		{
			SetSlicedCookie(nameCookie,CurrentPagePath,value);
		}

		public static void SetSlicedCookie(string nameCookie,string nameSliced,Object value)
		{
			HttpContext context=HttpContext.Current;
			if(CanCookie)
			{
				HttpCookie cookie = context.Request.Cookies[nameCookie];
				// When the request has no such cookie, a new one is made; otherwise the request's
				// cookie, with its other subkeys, is changed and sent back.
				if(cookie==null)
				{
					cookie= new HttpCookie(nameCookie,value.ToString());
				}
				// A cookie read from the request carries no expiry, so it is set again to keep it.
				cookie.Expires = DateTime.MaxValue;
				cookie.Values[nameSliced]=value.ToString();
				context.Response.Cookies.Add(cookie);
			}
			else
			{
				context.Session["Cookie-"+nameCookie+"-"+nameSliced]=value;
			}
		}

		/// <summary>
		/// 把System.Drawing.Color转为#FE5633格式的Html颜色字符串。
		/// </summary>
		/// <param name="color"></param>
		/// <returns></returns>
		public static string ToHtmlColor(System.Drawing.Color color)
		{
			// ToArgb packs alpha, red, green and blue into one int, so with alpha 255 the hex has
			// eight digits, for example "FFFE5633", and the last six are kept. The digits are
			// uppercase, unlike ColorToHexString.
			string ret=color.ToArgb().ToString("X");
			if(ret.Length>6)
			{
				ret=ret.Substring(ret.Length-6);
			}
			return "#" + ret;
		}

		/// <summary>
		/// 测试浏览器是否支持Cookie。
		/// </summary>
		/// <returns></returns>
		public static bool CanCookie
		{
			get
			{
				// Each read adds a one-minute "CanCookie" cookie to the response, then reports
				// whether the request's cookie collection holds one by that name.
				HttpCookie cookie = new HttpCookie("CanCookie","true");
				
				cookie.Expires = DateTime.Now.AddMinutes(1);
				
				HttpContext.Current.Response.Cookies.Add(cookie);

				if(HttpContext.Current.Request.Cookies["CanCookie"]==null)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
		}

		/// <summary>
		/// 取当前网页相对于网站根目录的路径。
		/// </summary>
		public static string CurrentPagePath
		{
			get
			{
				HttpContext context=HttpContext.Current;
				// Both paths are lowercased, every occurrence of the application path is removed,
				// and the slashes at both ends are trimmed. Application "/shop" with
				// "/Shop/Cart/View.aspx" gives "cart/view.aspx".
				string appPath=context.Request.ApplicationPath.ToLower();
				string thisPath=context.Request.Url.AbsolutePath.ToLower();
				
				if(appPath!="/")
				{
					thisPath=thisPath.Replace(appPath,"");
				}
				
				return thisPath.Trim('/');
			}
		}
	}//end class
}//end namespace
